using System;
using System.Collections.Generic;
using System.Linq;
using GalroVex.Data.Fit.Edits;
using Dynastream.Fit;
using DateTime = System.DateTime;

namespace GalroVex.Data.Fit.Validation;

/// <summary>
/// Findings beyond the SDK protocol test. Nothing here is a protocol requirement: a file with
/// gaps, spikes or missing samples still encodes. The diagnostics show them and offer the
/// matching edit as a fix.
/// </summary>
public static class GalroVexValidator
{
    /// <summary>
    /// Compared with the time the timer ran, not wall-clock time, so paused stretches never count
    /// toward it.
    /// </summary>
    static readonly TimeSpan MinMissing = TimeSpan.FromSeconds(30);

    /// <summary>
    /// The gaps <see cref="RemoveGapsEdit"/> would shorten: while the timer was running and at
    /// least a minute long. <see cref="TimerSpans.FindRunningSpans"/> judges Timer Start and Stop,
    /// which say only what the file claims.
    /// </summary>
    internal static GalroVexValidationResult ValidateGaps(FitFile fit)
    {
        IReadOnlyList<RecordMesg> records = fit.Records;
        // Gaps are measured between neighbouring records, so fewer than two records leaves no pair
        // to test.
        if (records.Count < 2)
            return new GalroVexValidationResult.Skipped($"Validation requires two or more records, found {records.Count}.");

        var running = TimerSpans.FindRunningSpans(fit);
        // The edit's own predicate, so the finding and the fix agree on what is a gap.
        var removeGaps = new RemoveGapsEdit(fit);

        // A pair counts only when the timer ran for its whole interval. For example, 90 s between
        // records with 60 s running is not a gap.
        int gaps = Enumerable.Range(0, records.Count - 1)
            .Select(i => (start: records[i].InstantOfTime(), end: records[i + 1].InstantOfTime()))
            .Count(p => removeGaps.IsGap(p.end - p.start)
                     && TimerSpans.SumRunningTime(running, p.start, p.end) == p.end - p.start);

        return gaps switch
        {
            0 => new GalroVexValidationResult.Passed(),
            1 => Fail("1 gap lasted at least 1 minute while the timer ran. Use Remove gaps to shorten it."),
            _ => Fail($"{gaps} gaps lasted at least 1 minute while the timer ran. Use Remove gaps to shorten them.")
        };
    }

    /// <summary>
    /// Spikes the field's <see cref="CleanUpDataEdit"/> would repair. Counted with the
    /// edit's own options, so these findings and "Clean up data" agree.
    /// </summary>
    internal static GalroVexValidationResult ValidateSpikes(FitFile fit, SensorField field)
    {
        // Skipping here keeps a field the file never recorded from being reported as a pass.
        if (!fit.FindFieldsWithValues().Contains(field))
            return SkipMissingField(field);

        // Each computed change is one repaired spike or dropout, so the change count is the
        // finding count.
        int spikes = new CleanUpDataEdit(fit, field,
            new Edits.Cleanup.RemoveSpikes(), range: null).ComputeChanges().Count;

        string name = field.GetName().ToLowerInvariant();
        return spikes switch
        {
            0 => new GalroVexValidationResult.Passed(),
            1 => Fail($"1 {name} spike or dropout. Use Clean up data to remove it."),
            _ => Fail($"{spikes} {name} spikes or dropouts. Use Clean up data to remove them.")
        };
    }

    /// <summary>
    /// Stretches without the field, counted in the time the timer ran until the next recording.
    /// Only reported when at least half the records have a value and the field is missing for
    /// at least 30 seconds.
    /// </summary>
    internal static GalroVexValidationResult ValidateMissing(FitFile fit, SensorField field)
    {
        var records = fit.Records;
        int recorded = Enumerable.Count(records, m => m.ReadValue(field).HasValue);

        if (recorded == 0)
            return SkipMissingField(field);
        // At least half the records must have the field: 5 of 10 goes on, 4 of 10 is skipped.
        if (recorded * 2 < records.Count)
            return new GalroVexValidationResult.Skipped($"Fewer than half the records have {field.GetName().ToLowerInvariant()}.");

        var running = TimerSpans.FindRunningSpans(fit);
        var start = records[0].InstantOfTime();

        // Duration runs from the run's first record to the next recording, minus paused time. A
        // trailing run ends at its own last record, so a lone missing last record gives zero and
        // is never reported.
        var failures = FindMissingRuns(records, field)
            .Select(run => (run, moving: TimerSpans.SumRunningTime(running, run.start, run.next)))
            .Where(m => m.moving >= MinMissing)
            .Select(m => new ValidationFailure(
                $"{field.GetName()} is missing for {FormatDuration(m.moving)} from {(m.run.start - start).Format()}. Select Show to review this section.",
                TimeRange: new TimeRange(m.run.start, m.run.end)))
            .ToList();

        return failures.Count == 0 ? new GalroVexValidationResult.Passed() : new GalroVexValidationResult.Failed(failures);
    }

    /// <summary>
    /// Runs of records without the field, as start, end and the recording after it. A run
    /// reaching the end of the file is included too.
    /// </summary>
    static IEnumerable<(DateTime start, DateTime end, DateTime next)> FindMissingRuns(IReadOnlyList<RecordMesg> records, SensorField field)
    {
        int? missingFrom = null;
        for (int i = 0; i < records.Count; i++)
        {
            // A value is treated as missing only when ReadValue gives null.
            bool missing = records[i].ReadValue(field) is null;

            if (missing && missingFrom is null)
                missingFrom = i;

            // A run closes at the first record that has a value, or at the file's last record.
            if (missingFrom is { } first && (!missing || i == records.Count - 1))
            {
                // a trailing run ends at the file's own last record
                int last = missing ? i : i - 1;
                // For a trailing run, next is the same instant as end.
                yield return (records[first].InstantOfTime(), records[last].InstantOfTime(), records[i].InstantOfTime());
                missingFrom = null;
            }
        }
    }

    /// <summary>
    /// Only the two largest units are shown, so 3725 s gives "1 h 2 min" and 90 s gives "1 min 30
    /// s".
    /// </summary>
    internal static string FormatDuration(TimeSpan t)
        => t.TotalHours >= 1
            ? t.Minutes == 0 ? $"{(int)t.TotalHours} h" : $"{(int)t.TotalHours} h {t.Minutes} min"
            : t.TotalMinutes >= 1
                ? t.Seconds == 0 ? $"{t.Minutes} min" : $"{t.Minutes} min {t.Seconds} s"
                : $"{t.Seconds} s";

    /// <summary>
    /// Holds one failure without a time range, for findings counted over the whole file.
    /// </summary>
    static GalroVexValidationResult Fail(string sentence)
        => new GalroVexValidationResult.Failed([new ValidationFailure(sentence)]);

    static GalroVexValidationResult SkipMissingField(SensorField field)
        => new GalroVexValidationResult.Skipped($"The activity has no {field.GetName().ToLowerInvariant()}.");
}
