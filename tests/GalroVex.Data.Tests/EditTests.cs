using Dynastream.Fit;
using GalroVex.Data.Fit;
using GalroVex.Data.Fit.Edits;
using GalroVex.Data.Fit.Laps;
using GalroVex.Model;
using GalroVex.Model.Extensions;
using GalroVex.Model.Workouts;
using static GalroVex.Data.Tests.TestActivity;

namespace GalroVex.Data.Tests;

/// <summary>
/// Each edit runs on a <see cref="TestActivity.BuildFit"/> activity (60 records, 1 s and 3 m
/// apart, one lap) and is judged on the file read back from its bytes.
/// </summary>
public class EditTests
{
    /// <summary>
    /// Every check runs on the file decoded from its bytes, so an edit must survive encoding and
    /// not only change objects in memory.
    /// </summary>
    private static FitFile Reread(FitFile fit) => Ok(ActivityReader.ReadAsync(fit.GetBytes()).Result).Fit;

    private static FitFile BuildFitWithLapsAt(params int[] recordIndexes)
    {
        var fit = BuildFit();
        foreach (var i in recordIndexes)
            new SplitLapEdit(fit, fit.Records[i]).Apply();
        return fit;
    }

    private static (System.DateTime, System.DateTime, float?)[] Laps(FitFile fit) =>
        fit.Laps.Select(l => (l.Start(), l.End(), l.GetTotalDistance())).ToArray();

    [Fact]
    public void ShiftTime_moves_every_timestamp()
    {
        var fit = Reread(new ShiftTimeEdit(BuildFit(), TimeSpan.FromMinutes(5)).Apply());

        var later = Start.AddMinutes(5);
        Assert.Equal(later, fit.Get<FileIdMesg>()[0].GetTimeCreated()!.GetDateTime());
        Assert.Equal(later.AddSeconds(30), fit.Records[30].InstantOfTime());
        Assert.Equal((later, later.AddSeconds(59)), (fit.Laps[0].Start(), fit.Sessions[0].End()));
        Assert.Equal([later, later.AddSeconds(59)], fit.GetTimerEvents().Select(e => e.InstantOfTime()));
    }

    [Fact]
    public void RemoveRecords_pauses_at_the_cut_or_closes_the_gap()
    {
        // Removing records 1 to 59 would leave record 0 alone, and that is refused.
        Assert.False(RemoveRecordsEdit.CanRemove(BuildFit(), 1, 59));

        var paused = Reread(new RemoveRecordsEdit(BuildFit(), 10, 19, AfterCut.Pause).Apply());
        var closed = Reread(new RemoveRecordsEdit(BuildFit(), 10, 19, AfterCut.CloseGap).Apply());

        Assert.Equal((50, 50), (paused.Records.Count, closed.Records.Count));
        // Pause keeps the time gap but closes the distance. Old record 20 stays at 20 s and takes
        // record 9's 27 m plus one 3 m step.
        Assert.Equal((Start.AddSeconds(20), 30f), (paused.Records[10].InstantOfTime(), paused.Records[10].GetDistance()));
        Assert.Equal([EventType.Start, EventType.StopAll, EventType.Start, EventType.StopAll], paused.GetTimerEvents().Select(e => e.GetEventType()));
        // Timer time drops the 11 s between records 9 and 20, so 59 − 11 = 48. Distance is 177 −
        // 30 = 147.
        Assert.Equal((59f, 48f, 147f), (paused.Laps[0].GetTotalElapsedTime(), paused.Laps[0].GetTotalTimerTime(), paused.Laps[0].GetTotalDistance()));
        Assert.Equal(Start.AddSeconds(10), closed.Records[10].InstantOfTime());
        // With 50 records 1 s apart, the session spans 49 s.
        Assert.Equal((49f, 49f, Start.AddSeconds(49)), (closed.Sessions[0].GetTotalElapsedTime(), closed.Sessions[0].GetTotalTimerTime(), closed.Sessions[0].End()));
    }

    [Fact]
    public void SplitLap_and_MergeLaps_rebuild_the_laps_from_their_records()
    {
        var fit = BuildFit();
        // Splitting at the first record would leave an empty lap.
        Assert.False(SplitLapEdit.CanSplit(fit, fit.Records[0]));

        var split = Reread(BuildFitWithLapsAt(20, 40));
        // Adjacent laps share their boundary instant. Twenty 3 m steps make 60 m, and the last 19
        // steps make 57 m.
        Assert.Equal([(Start, Start.AddSeconds(20), 60f), (Start.AddSeconds(20), Start.AddSeconds(40), 60f), (Start.AddSeconds(40), Start.AddSeconds(59), 57f)], Laps(split));
        Assert.Equal((ushort)3, split.Sessions[0].GetNumLaps());

        // The laps are passed out of order, and neither the merged lap nor the renumbered message
        // indexes depend on that order.
        var merged = Reread(new MergeLapsEdit(split, [split.Laps[1], split.Laps[0]]).Apply());

        Assert.Equal([(Start, Start.AddSeconds(40), 120f), (Start.AddSeconds(40), Start.AddSeconds(59), 57f)], Laps(merged));
        Assert.Equal([(ushort)0, (ushort)1], merged.Laps.Select(l => l.GetMessageIndex()!.Value));
        Assert.Equal((ushort)2, merged.Sessions[0].GetNumLaps());
    }

    [Fact]
    public void SetLapDistance_and_LapLayout_move_the_boundary_between_laps()
    {
        var distance = Reread(new SetLapDistanceEdit(BuildFitWithLapsAt(20), 0, 90).Apply());
        var laps = BuildFitWithLapsAt(20, 40);
        var layout = LapLayout.From(laps).Move(0, 25);

        var moved = Reread(Ok(layout.ApplyTo(laps)));

        // 90 m at 3 m per record ends the first lap at 30 s. The rest is 177 − 90 = 87 m.
        Assert.Equal([(Start, Start.AddSeconds(30), 90f), (Start.AddSeconds(30), Start.AddSeconds(59), 87f)], Laps(distance));
        Assert.Equal([0, 25, 40], moved.FindLapRecords().Select(r => r.First));
        // ApplyTo leaves its input as it was, and the first lap's start is not among the indexes.
        Assert.Equal([20, 40], LapLayout.From(laps).LapStartRecordIndexes);
        Assert.False(layout.ApplyTo(BuildFit()).TryGetValue(out _, out var error));
        Assert.Equal(LapLayout.OtherActivity, error);
    }

    [Fact]
    public void Sport_distance_position_and_sensor_edits_rewrite_their_fields()
    {
        var fit = BuildFit();
        var positions = fit.Records.Select((_, i) => (10 + i * 0.001, 20.0)).ToList();
        Assert.True(SetPositionsEdit.CanSet(fit, positions));
        Assert.Equal(60, new RemoveSensorEdit(fit, SensorField.HeartRate).CountRecordsWithValue());

        new SetSportEdit(fit, Sport.Cycling, SubSport.Road).Apply();
        new ScaleDistanceEdit(fit, 1.5).Apply();
        new SetPositionsEdit(fit, positions).Apply();
        new RemoveSensorEdit(fit, SensorField.HeartRate).Apply();
        fit = Reread(fit);

        Assert.Equal((Sport.Cycling, SubSport.Road), (fit.Sessions[0].GetSport(), fit.Sessions[0].GetSubSport()));
        Assert.Equal((Sport.Cycling, SubSport.Road), (fit.Laps[0].GetSport(), fit.Laps[0].GetSubSport()));
        // Scaling by 1.5 turns 177 m into 265.5 m and 3 m/s into 4.5 m/s.
        Assert.Equal((265.5f, 4.5f, 265.5f), (fit.Records[59].GetDistance(), fit.Records[59].GetEnhancedSpeed(), fit.Sessions[0].GetTotalDistance()));
        Assert.Equal(10.005, fit.Records[5].GetPositionLat()!.Value.ToDegrees(), 6);
        Assert.Equal([SensorField.Speed], fit.FindFieldsWithValues());
    }

    [Fact]
    public void RedactGps_strips_positions_inside_the_circle_and_shrinks_the_session_box()
    {
        var fit = BuildFit();
        // Putting the box edge at record 59's latitude lets the test see it shrink to record 54
        // once records 55 to 59 are redacted.
        fit.Sessions[0].SetFieldValue("NecLat", Latitude(59).ToSemicircles());
        fit = Reread(fit);
        var edit = new RedactGpsEdit(fit, new GeoCircle(new GeoPoint(Latitude(59), Longitude), new Units.Quantity(50, Units.Unit.Meter)));
        Assert.Equal(5, edit.FindRecordsInside().Count);

        fit = Reread(edit.Apply());

        Assert.Equal(55, fit.Records.Count(r => r.HasPosition()));
        Assert.False(fit.Records[55].HasPosition());
        Assert.Equal(Latitude(54).ToSemicircles(), fit.Sessions[0].GetFieldValue("NecLat"));
    }

    [Fact]
    public void RemoveGaps_shortens_a_gap_to_one_second_and_the_summaries_around_it()
    {
        var fit = BuildFit();
        // Records from 30 on move 2 minutes later, which leaves a 121 s gap after record 29 and
        // makes elapsed time 59 + 120 = 179.
        fit.ShiftTimestamps(TimeSpan.FromMinutes(2), Start.AddSeconds(30));
        fit.Laps[0].SetTotalElapsedTime(179);
        fit.Sessions[0].SetTotalElapsedTime(179);

        fit = Reread(new RemoveGapsEdit(fit).Apply());

        Assert.Equal((Start.AddSeconds(30), Start.AddSeconds(59)), (fit.Records[30].InstantOfTime(), fit.Records[59].InstantOfTime()));
        Assert.Equal((59f, Start.AddSeconds(59)), (fit.Laps[0].GetTotalElapsedTime(), fit.Laps[0].End()));
        Assert.Equal(59f, fit.Sessions[0].GetTotalElapsedTime());
    }

    [Fact]
    public void ApplyLapSpeeds_sets_record_speeds_and_integrates_distances()
    {
        var fit = BuildFitWithLapsAt(30);
        var progress = new List<int>();

        fit = Reread(new ApplyLapSpeedsEdit(fit, new() { [0] = new Speed(5, Units.Unit.MetersPerSecond) }, 10, 0, (i, _) => progress.Add(i)).Apply());

        // Lap 0 spans 30 s at 5 m/s, giving 150 m. Lap 1 keeps 3 m/s over 29 s, giving 87 m.
        // Together they make 237 m.
        Assert.Equal((5f, 3f), (fit.Records[10].GetEnhancedSpeed(), fit.Records[40].GetEnhancedSpeed()));
        Assert.Equal([150f, 87f], fit.Laps.Select(l => l.GetTotalDistance()));
        Assert.Equal((237f, 237f), (fit.Records[59].GetDistance(), fit.Sessions[0].GetTotalDistance()));
        Assert.Equal([0, 10, 20, 30, 40, 50], progress);
    }

    [Fact]
    public void CleanUpData_replaces_a_spike_and_rebuilds_only_that_field_s_totals()
    {
        var fit = BuildFit();
        fit.Records[30].SetHeartRate(250);
        fit.Laps[0].SetMaxHeartRate(250);
        fit.Laps[0].SetTotalDistance(1);

        fit = Reread(new CleanUpDataEdit(fit, SensorField.HeartRate, new Cleanup.RemoveSpikes(), null).Apply());
        // ComputeChanges only reports the values. The selection 10 to 20 includes both ends, so 11
        // records lie on a straight line from 128 to 122.
        var flattened = new CleanUpDataEdit(fit, SensorField.HeartRate, new Cleanup.Flatten(), RecordSelection.Create(10, 20)).ComputeChanges();

        // The spike becomes 128 and the lap maximum is rebuilt to 139. The absent average stays
        // absent, and the distance comes from another field, so it keeps its 1 m.
        Assert.Equal((byte)128, fit.Records[30].GetHeartRate());
        Assert.Equal((byte)139, fit.Laps[0].GetMaxHeartRate());
        Assert.Null(fit.Laps[0].GetAvgHeartRate());
        Assert.Equal(1f, fit.Laps[0].GetTotalDistance());
        Assert.Equal(Enumerable.Range(10, 11), flattened.Keys.Order());
        Assert.Equal((128, 125, 122), (flattened[10], flattened[15], flattened[20]));
    }

    [Fact]
    public void RemoveRecords_rebuilds_only_the_summary_fields_present_and_sampled()
    {
        var fit = BuildFit();
        fit.Laps[0].SetMaxHeartRate(250);
        fit.Laps[0].SetAvgPower(200);

        fit = Reread(new RemoveRecordsEdit(fit, 40, 59, AfterCut.Pause).Apply());

        // Only heart rate is sampled, so its maximum is rebuilt. The unsampled power average is
        // kept, and the absent speed average is not added. 39 steps of 3 m give 117 m.
        Assert.Equal((byte)139, fit.Laps[0].GetMaxHeartRate());
        Assert.Equal(200.0, Convert.ToDouble(fit.Laps[0].GetFieldValue("AvgPower")));
        Assert.Null(fit.Laps[0].GetField("EnhancedAvgSpeed"));
        Assert.Equal((117f, Start.AddSeconds(39)), (fit.Laps[0].GetTotalDistance(), fit.Laps[0].End()));
    }

    [Fact]
    public void FollowSiteRules_gives_a_lap_without_start_time_the_session_start()
    {
        var fit = BuildFit();
        fit.Laps[0].SetStartTime(null);

        // Rereading first means the edit sees the lap start already missing in the file as read.
        fit = Reread(new FollowSiteRulesEdit(Reread(fit)).Apply());

        Assert.Equal(Start, fit.Laps[0].Start());
    }
}
