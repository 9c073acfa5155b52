using Dynastream.Fit;
using GalroVex.Data.Fit;
using GalroVex.Data.Fit.Validation;
using static GalroVex.Data.Tests.TestActivity;

namespace GalroVex.Data.Tests;

public class ValidationTests
{
    [Fact]
    public async Task RunAsync_reports_a_planted_failure_of_each_validator_kind_and_Format_prints_them()
    {
        var fit = BuildFit();
        fit.RemoveAll(fit.Get<ActivityMesg>());
        fit.Laps[0].SetStartTime(null);
        fit.Records[30].SetHeartRate(250);
        var bytes = fit.GetBytes();
        // The file ends with its CRC, so flipping the last byte fails the CRC check.
        bytes[^1] ^= 0xFF;

        var entries = Ok(await ValidationRunner.RunAsync(bytes));
        var text = ValidationReport.Format(entries);

        Assert.Equal(
            ["File CRC Is Valid", "Activity Message Exists", "Lap Message Start Time and Timestamp are Valid", "Laps Have a Start Time"],
            entries.Where(e => e.Result is ValidationResult.Failed { Requirement: ValidationRequirement.Required }).Select(e => e.Validator.Name));
        // Format writes the sources in brackets, then the status, then each failure sentence on
        // its own tab-indented line.
        Assert.Contains("[Garmin Connect, Strava, FIT SDK, GalroVex] File CRC Is Valid - Status: FAILED\n\tThe file's checksum is wrong.", text);
        Assert.Contains("[Garmin Connect, FIT SDK] Activity Message Exists - Level: REQUIRED Status: FAILED\n", text);
        Assert.Contains("Laps Have a Start Time - Status: FAILED\n\tA lap has no start time. Use Repair to set it.\n", text);
        Assert.Contains("[GalroVex] Spikes and dropouts: Heart rate - Status: WARNING\n\t1 heart rate spike or dropout.", text);
        Assert.Contains("[GalroVex] Gaps - Status: PASSED\n", text);
        Assert.Contains("Spikes and dropouts: Power - Status: SKIPPED\n\tThe activity has no power.\n", text);
    }

    [Fact]
    public async Task Gaps_count_only_while_the_timer_runs_and_missing_data_is_timed_by_running_time()
    {
        var fit = BuildFit(records: 120);
        // Records from 100 s on move 2 minutes later, which opens a 120 s gap.
        fit.ShiftTimestamps(TimeSpan.FromMinutes(2), Start.AddSeconds(100));
        // Records 40–79 lose their heart rate: 40 s.
        for (var i = 40; i < 80; i++)
            fit.Records[i].SetHeartRate(null);
        var paused = new FitFile(fit);
        // The stop-all at 99 s and the start at 220 s (100 + 120) pause the timer over the whole
        // gap.
        paused.Add(Timer(Start.AddSeconds(99), EventType.StopAll));
        paused.Add(Timer(Start.AddSeconds(220), EventType.Start));

        var running = Ok(await ValidationRunner.RunAsync(fit.GetBytes()));
        var withPause = Ok(await ValidationRunner.RunAsync(paused.GetBytes()));

        var gap = Assert.IsType<ValidationResult.Failed>(running.Single(e => e.Validator.Name == "Gaps").Result);
        Assert.Equal("1 gap lasted at least 1 minute while the timer ran. Use Remove gaps to shorten it.", Assert.Single(gap.Failures).Sentence);
        Assert.IsType<ValidationResult.Passed>(withPause.Single(e => e.Validator.Name == "Gaps").Result);
        var missing = Assert.Single(Assert.IsType<ValidationResult.Failed>(running.Single(e => e.Validator.Name == "Missing data: Heart rate").Result).Failures);
        Assert.Equal("Heart rate is missing for 40 s from 0:40. Select Show to review this section.", missing.Sentence);
        // The range ends at the last record missing a heart rate, 79 s, not at 80 s.
        Assert.Equal(new TimeRange(Start.AddSeconds(40), Start.AddSeconds(79)), missing.TimeRange);
    }

    [Fact]
    public void FindRunningSpans_follows_changes_of_timer_state_and_SumRunningTime_clips_to_the_window()
    {
        var fit = BuildFit();
        // These events come after the stop-all at 59 s in file order, yet they take effect by
        // timestamp. A stop-all at 12 s while already stopped changes nothing, and neither does a
        // second start at 25 s.
        fit.Add(Timer(Start.AddSeconds(10), EventType.Stop));
        fit.Add(Timer(Start.AddSeconds(12), EventType.StopAll));
        fit.Add(Timer(Start.AddSeconds(20), EventType.Start));
        fit.Add(Timer(Start.AddSeconds(25), EventType.Start));
        var untimed = BuildFit();
        untimed.RemoveAll(untimed.GetTimerEvents());

        var spans = fit.FindRunningSpans();

        Assert.Equal([(Start, Start.AddSeconds(10)), (Start.AddSeconds(20), Start.AddSeconds(59))], spans);
        // The window 5–30 s takes 5 s from the first span (5–10) and 10 s from the second (20–30):
        // 15 s.
        Assert.Equal(TimeSpan.FromSeconds(15), TimerSpans.SumRunningTime(spans, Start.AddSeconds(5), Start.AddSeconds(30)));
        // Without timer events, the timer counts as running from the first record to the last.
        Assert.Equal([(Start, Start.AddSeconds(59))], untimed.FindRunningSpans());
        Assert.Empty(new FitFile().FindRunningSpans());
    }
}
