/*
 * Exercises FIT activity repair. Each RunAsync test builds an activity with the shared
 * TestActivity builder, then either truncates it or edits a field. It passes both the raw bytes
 * and the parsed file to Repairer.RunAsync and checks which RepairResult case comes back and which
 * validators the report lists. The last two tests cover the time-zone requirement check and the
 * odometer-restart handling in RecordRun.
 */
using Dynastream.Fit;
using GalroVex.Data.Fit;
using GalroVex.Data.Fit.Validation;
using static GalroVex.Data.Tests.TestActivity;

namespace GalroVex.Data.Tests;

public class RepairTests
{
    [Fact]
    public async Task RunAsync_backfills_the_summaries_a_truncated_file_lost()
    {
        var bytes = BuildFit().GetBytes();
        // Cutting the last 120 bytes drops the trailing summary messages but, as the before-counts
        // show, keeps all 60 records.
        var truncated = bytes[..^120];
        var read = Ok(await ActivityReader.ReadAsync(truncated));

        var result = Ok(await Repairer.RunAsync(truncated, read.Fit, "activity.fit", TimeZoneInfo.Utc));

        var repaired = Assert.IsType<RepairResult.Repaired>(result);
        Assert.Equal(
            ["File Is Complete", "File Has No Corrupt Data", "Activity Message Exists", "Session Message Exists", "Lap Message Exists"],
            repaired.Report.Repaired.Select(e => e.Validator.Name));
        Assert.Empty(repaired.Report.Remaining);
        // Laps and sessions are absent before repair; the backfill adds exactly one of each and
        // leaves the 60 records untouched.
        Assert.Equal((0, 0, 60), (repaired.Report.BeforeCounts.Laps, repaired.Report.BeforeCounts.Sessions, repaired.Report.BeforeCounts.Records));
        Assert.Equal((1, 1, 60), (repaired.Report.AfterCounts.Laps, repaired.Report.AfterCounts.Sessions, repaired.Report.AfterCounts.Records));
        var session = Assert.Single(repaired.Fit.Sessions);
        // The backfilled session runs from the first record to the last, 59 seconds apart for 60
        // records.
        Assert.Equal((Start, Start.AddSeconds(59), 177f), (session.Start(), session.End(), session.GetTotalDistance()));
        Assert.Single(repaired.Fit.Get<ActivityMesg>());
    }

    [Fact]
    public async Task RunAsync_offers_the_additive_rebuild_when_the_backfill_leaves_a_required_failure()
    {
        var fit = BuildFit();
        // A 200-second timer time exceeds the 59 seconds the records span, so backfill alone
        // cannot satisfy the timer check.
        fit.Laps[0].SetTotalTimerTime(200);
        fit.Sessions[0].SetTotalTimerTime(200);

        var result = Ok(await Repairer.RunAsync(fit.GetBytes(), fit, "activity.fit", TimeZoneInfo.Utc));

        var partial = Assert.IsType<RepairResult.PartiallyRepaired>(result);
        const string timerCheck = "Session Message Total Timer Time and Total Elapsed Time are Valid";
        Assert.Contains("Activity Message Local Timestamp is Valid", partial.Report.Repaired.Select(e => e.Validator.Name));
        Assert.Equal([timerCheck], partial.Report.Remaining.Select(e => e.Validator.Name));
        // The additive rebuild is offered separately. The repaired file keeps its 200 seconds
        // while the suggestion recomputes 59.
        Assert.True(partial.Suggestion.Report.IsAdditive);
        Assert.Equal([timerCheck], partial.Suggestion.Report.Repaired.Select(e => e.Validator.Name));
        Assert.Empty(partial.Suggestion.Report.Remaining);
        Assert.Equal(59f, Assert.Single(partial.Suggestion.Fit.Sessions).GetTotalTimerTime());
        Assert.Equal(200f, partial.Fit.Sessions[0].GetTotalTimerTime());
    }

    [Fact]
    public async Task RunAsync_finds_nothing_to_repair_in_a_sound_file()
    {
        var fit = BuildFit();
        var activity = fit.Get<ActivityMesg>()[0];
        // Setting the local timestamp 7200 seconds ahead of UTC supplies the offset, so no time
        // zone needs to be passed.
        activity.SetLocalTimestamp(activity.GetTimestamp()!.GetTimeStamp() + 7200);

        var result = Ok(await Repairer.RunAsync(fit.GetBytes(), fit, "activity.fit", null));

        Assert.IsType<RepairResult.NothingToRepair>(result);
    }

    [Fact]
    public void NeedsTimeZone_when_neither_the_file_nor_its_name_nor_its_positions_give_an_offset()
    {
        var withoutPositions = BuildFit(positions: false);

        Assert.True(Repairer.NeedsTimeZone(withoutPositions, "activity.fit"));
        // A date-shaped file name, or the positions of the default build, is enough to derive the
        // offset.
        Assert.False(Repairer.NeedsTimeZone(withoutPositions, "2024-05-01-10-00-00.fit"));
        Assert.False(Repairer.NeedsTimeZone(BuildFit(), "activity.fit"));
    }

    [Fact]
    public void Distance_never_falls_after_the_odometer_starts_over()
    {
        // The restart at 5 offsets the later records; the one without a reading keeps the new total.
        var records = new float?[] { 100, 5, null, 20 }.Select(d =>
        {
            var record = new RecordMesg();
            record.SetDistance(d);
            return record;
        }).ToList();

        // 5 is below 100, so it counts as a restart and 100 is added to later readings: 5 becomes
        // 105, the missing reading keeps 105, and 20 becomes 120.
        Assert.Equal([100f, 105f, 105f, 120f], RecordRun.MakeDistanceCumulative(records).Select(r => r.GetDistance()));
    }
}
