using Dynastream.Fit;
using GalroVex.Data.Fit;
using GalroVex.Data.Fit.PoolSwims;
using GalroVex.Model;
using GalroVex.Model.PoolSwims;
using static GalroVex.Data.Tests.TestActivity;

namespace GalroVex.Data.Tests;

public class FileOperationTests
{
    [Fact]
    public void Merge_joins_activities_into_one_session_with_distance_carried_on()
    {
        // The later file is passed first, yet the session starts at Start, so the merge orders the
        // activities by time.
        var merged = Ok(FitFile.Merge([BuildFit(start: Start.AddHours(1)), BuildFit()]));

        var session = Assert.Single(merged.Sessions);
        Assert.Equal(Start, session.Start());
        Assert.Equal(Start.AddHours(1).AddSeconds(59), session.End());
        // Two 59 s sessions and the 3541 s between them.
        Assert.Equal(3659, session.GetTotalElapsedTime());
        // Only the two 59 s runs count as timer time: 59 + 59 = 118.
        Assert.Equal(118, session.GetTotalTimerTime());
        // Each file covers 3 m · 59 s = 177 m, and two of them make 354.
        Assert.Equal(354, session.GetTotalDistance());
        Assert.Equal(120, merged.Records.Count);
        // The second file's distances continue from the first's 177 m: 177 + 3 · 59 = 354.
        Assert.Equal(354, merged.Records[^1].GetDistance());
        // The first lap reaches to the second, and each keeps its own distance.
        Assert.Equal([Start.AddHours(1), Start.AddHours(1).AddSeconds(59)], merged.Laps.Select(l => l.End()));
        Assert.All(merged.Laps, l => Assert.Equal(177, l.GetTotalDistance()));
        // Only one file id survives, so the result reads as a single activity.
        Assert.Single(merged.Get<FileIdMesg>());
        // The start and stop-all timer events of both files are kept.
        Assert.Equal(4, merged.GetTimerEvents().Count);

        // Merging needs at least two activities.
        Assert.Equal("Select two or more activities to merge", FitFile.Merge([BuildFit()]).Match(_ => "", e => e));
        // Fifty days apart is past the 49 day limit.
        Assert.StartsWith("Cannot merge activities more than 49 days apart",
            FitFile.Merge([BuildFit(), BuildFit(start: Start.AddDays(50))]).Match(_ => "", e => e));
    }

    [Fact]
    public void SplitAt_rebuilds_each_side_as_an_activity()
    {
        // The split time goes to the second half: records 0–29 before it and 30–59 after it.
        var (before, after) = BuildFit().SplitAt(Start.AddSeconds(30));

        foreach (var (part, first) in new[] { (before, 0), (after, 30) })
        {
            Assert.Equal(30, part.Records.Count);
            Assert.Equal(Start.AddSeconds(first), part.Records[0].InstantOfTime());
            var session = Assert.Single(part.Sessions);
            Assert.Equal(Start.AddSeconds(first), session.Start());
            // Each half runs 29 s from its first record to its last.
            Assert.Equal(29, session.GetTotalTimerTime());
            // Each half has 29 steps of 3 m, which is 87 m.
            Assert.Equal(87, session.GetTotalDistance());
            Assert.Equal(Sport.Running, session.GetSport());
            // The rebuilt file id takes the time of its half's first record.
            Assert.Equal(Start.AddSeconds(first), Assert.Single(part.Get<FileIdMesg>()).GetTimeCreated()!.GetDateTime());
            Assert.Single(part.Get<ActivityMesg>());
        }
    }

    [Fact]
    public void SplitByLap_gives_each_pool_lap_as_a_swim_with_its_own_lengths()
    {
        var parts = PoolSwimTests.BuildSwim().SplitByLap();

        Assert.Equal(2, parts.Count);
        // Each lap keeps its own lengths, five in the first and four in the second.
        Assert.Equal([5, 4], parts.Select(p => p.Get<LengthMesg>().Count));
        foreach (var part in parts)
        {
            var lengths = part.Get<LengthMesg>();
            // Each part numbers its lengths again from 0.
            Assert.Equal(Enumerable.Range(0, lengths.Count).Select(i => (ushort?)i), lengths.Select(l => l.GetMessageIndex()));
            var lap = Assert.Single(part.Laps);
            // The lap's first length index points into the part's own lengths, not the original
            // ones.
            Assert.Equal((ushort?)0, lap.GetFirstLengthIndex());
            Assert.Equal((ushort?)lengths.Count, lap.GetNumLengths());
            Assert.Equal(SubSport.LapSwimming, Assert.Single(part.Sessions).GetSubSport());
            var swim = Assert.IsType<PoolSwimReading.Readable>(PoolSwimReader.Read(part)).Saved;
            Assert.Equal(lengths.Count, Assert.Single(swim.Laps).Lengths.Count);
        }
    }

    [Theory]
    [InlineData(true, 3600L)]
    [InlineData(false, null)]
    public void The_local_offset_comes_from_the_time_zone_at_the_first_position(bool positions, long? offset)
    {
        var (part, _) = BuildFit(positions: positions).SplitAt(Start.AddSeconds(30));

        // 8° east lies in the zone of UTC+1.
        var activity = Assert.Single(part.Get<ActivityMesg>());
        // The local timestamp minus the UTC one gives the offset in seconds; 3600 s is one hour.
        // Without positions no offset is found, and the local timestamp stays unset.
        Assert.Equal(offset, activity.GetLocalTimestamp() - (long?)activity.GetTimestampSeconds());
    }

    [Fact]
    public async Task A_rebuilt_activity_keeps_the_largest_plausible_record_run()
    {
        var fit = BuildFit();
        // A distance that drops to 0 at record 40 between its neighbours.
        fit.Records[40].SetDistance(0);
        // A corrupt record: altitude, heart rate, speed and temperature all out of range.
        var corrupt = new RecordMesg();
        corrupt.SetTimestamp(new Dynastream.Fit.DateTime(Start.AddSeconds(30)));
        corrupt.SetEnhancedAltitude(6000);
        corrupt.SetHeartRate(250);
        corrupt.SetEnhancedSpeed(50);
        corrupt.SetTemperature(80);
        // The corrupt record has the same timestamp as record 30.
        fit.InsertAfter(fit.Records[30], corrupt);
        // A stray record 13 hours on; above, a distance that drops to 0 for one record.
        var stray = new RecordMesg(fit.Records[^1]);
        stray.SetTimestamp(new Dynastream.Fit.DateTime(Start.AddHours(13)));
        fit.InsertAfter(fit.Records[^1], stray);

        var read = Ok(await ActivityReader.ReadAsync(fit.GetBytes()));

        // The decoder drops the corrupt record; in the file as built the record run does.
        Assert.Contains(read.Recoveries, r => r is Recovery.GarbageRecordDropped);
        // The 60 records plus the stray one make 61; only the corrupt record is gone.
        Assert.Equal(61, read.Fit.Records.Count);
        foreach (var source in new[] { fit, read.Fit })
        {
            // With one lap, splitting by lap rebuilds the whole activity as one part.
            var records = Assert.Single(source.SplitByLap()).Records;
            // Neither the corrupt record nor the stray one makes it into the rebuilt run.
            Assert.Equal(60, records.Count);
            Assert.Equal(Start.AddSeconds(59), records[^1].InstantOfTime());
            Assert.DoesNotContain(records, r => r.GetHeartRate() == 250);
            // Record 40 takes record 39's 117 m (3 · 39) instead of the 0.
            Assert.Equal(117, records[40].GetDistance());
        }
    }
}
