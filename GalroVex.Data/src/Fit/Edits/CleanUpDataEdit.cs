/*
 * Cleans one sensor channel in a FIT activity's records by removing spikes, smoothing, or
 * flattening a chosen index range, then refreshes the matching lap and session totals.
 * ComputeChanges splits the records into runs wherever the time between records jumps, picks a
 * per-record function for the cleanup kind, and keeps only rounded values that differ from the
 * originals. Apply writes those values through the field's setter and rebuilds totals from the
 * edited records. The static Accessors table supplies each field's setter, total names, rounding
 * and spike thresholds, and neighbor searches stay inside one run.
 */
using System.Collections.Immutable;
using System.Runtime.InteropServices;
using Dynastream.Fit;
using DateTime = System.DateTime;
using GalroVex.Data.Fit;

namespace GalroVex.Data.Fit.Edits;

public class CleanUpDataEdit(FitFile fit, SensorField field, Cleanup cleanup, RecordSelection.Range? range)
    : IGalroVex
{
    /// <summary>
    /// Despike needs at least five neighbors in all, and a side enters the test only when it has
    /// three or more readings.
    /// </summary>
    private const int MinSpikeNeighbors = 5;
    private const int MinSideNeighbors = 3;
    /// <summary>
    /// For fields with HasDropouts, a reading below 0.6 of every usable side median counts as a
    /// dropout.
    /// </summary>
    private const double DropoutRatio = 0.6;
    /// <summary>
    /// Looked up at construction, so a field missing from Accessors makes the constructor throw
    /// KeyNotFoundException.
    /// </summary>
    private readonly FieldAccessor _accessor = Accessors[field];
    /// <summary>
    /// Records more than ten seconds apart start a new run.
    /// </summary>
    private static readonly TimeSpan MaxGap = TimeSpan.FromSeconds(10);
    private static readonly TimeSpan SpikeHalfWindow = TimeSpan.FromSeconds(15);
    private static readonly Dictionary<SensorField, FieldAccessor> Accessors = new()
    {
        [SensorField.HeartRate] = new FieldAccessor(
            Set: (r, v) => r.SetHeartRate((byte)v),
            Totals: ["AvgHeartRate", "MaxHeartRate"],
            Decimals: 0,
            SpikeRatio: 1.4,
            HasDropouts: true),
        [SensorField.Power] = new FieldAccessor(
            Set: (r, v) => r.SetPower((ushort)v),
            Totals: ["AvgPower", "MaxPower"],
            Decimals: 0,
            SpikeRatio: 1.4,
            HasDropouts: false),
        [SensorField.Cadence] = new FieldAccessor(
            Set: SetCadence,
            Totals: ["AvgCadence", "MaxCadence", "AvgFractionalCadence", "MaxFractionalCadence"],
            Decimals: 0,
            SpikeRatio: 1.4,
            HasDropouts: false),
        [SensorField.Speed] = new FieldAccessor(
            Set: SetSpeed,
            Totals: ["EnhancedAvgSpeed", "EnhancedMaxSpeed", "AvgSpeed", "MaxSpeed"],
            Decimals: 3,
            SpikeRatio: 1.25,
            HasDropouts: true)
    };

    /// <summary>
    /// Per-field setup: the setter, the total names Apply rebuilds, the decimals kept when
    /// rounding, and the factor applied to side medians to detect a spike.
    /// </summary>
    private sealed record FieldAccessor(
        Action<RecordMesg, double> Set,
        string[] Totals,
        int Decimals,
        double SpikeRatio,
        bool HasDropouts);

    private static void SetSpeed(RecordMesg r, double value)
    {
        // Only speed fields already present in the record are overwritten.
        if (r.GetSpeed() != null)
            r.SetSpeed((float)value);
        if (r.GetEnhancedSpeed() != null)
            r.SetEnhancedSpeed((float)value);
    }

    private static void SetCadence(RecordMesg r, double value)
    {
        r.SetCadence((byte)value);
        // Any fractional cadence already present is reset to zero alongside the whole-number
        // write.
        if (r.GetFractionalCadence() != null)
            r.SetFractionalCadence(0);
    }

    /// <summary>
    /// Writes the computed changes into the records, then rebuilds the field's totals on every lap
    /// and session holding a changed record.
    /// </summary>
    public FitFile Apply()
    {
        var changes = ComputeChanges();
        var records = fit.Records;
        foreach (var (i, value) in changes)
            _accessor.Set(records[i], value);

        foreach (var summary in fit.Laps.Cast<IDurationOfTime>().Concat(fit.Sessions))
        {
            var (start, end) = (summary.Start(), summary.End());
            var inside = records.Where(r => r.IsBetween(start, end)).ToList();
            // Skips summaries that hold no records or none of the changed indexes.
            if (inside.Count == 0 || !changes.Keys.Any(i => records[i].IsBetween(start, end)))
                continue;
            // Rebuilds a lap from the records inside the summary and passes this field's total
            // names as the filter for what gets copied.
            SummaryTotals.Copy((Mesg)summary, inside, ActivityBuilder.ReconstructLap(inside, start, end), _accessor.Totals.Contains);
        }

        return fit;
    }

    // Finds changes. Returns dictionary of index => sensor value
    public IReadOnlyDictionary<int, double> ComputeChanges()
    {
        var records = fit.Records;
        var changes = new Dictionary<int, double>();
        if (records.Count == 0)
            return changes;
        // Timestamps are read once, and NumberRuns and every neighbor search index into this list.
        var times = records.Select(_ => _.InstantOfTime()).ToList();
        var runs = NumberRuns(times);
        var first = range?.First ?? 0;
        // Last is clamped to the final record, and with no range the whole file is scanned.
        var last = Math.Min(range?.Last ?? records.Count - 1, records.Count - 1);

        Func<int, double, double?> computeValue = cleanup switch
        {
            Cleanup.RemoveSpikes => (i, value) =>
                Despike(value, FindNeighbors(i, SpikeHalfWindow, times, runs)),
            Cleanup.Smooth smooth => (i, value) =>
            {
                var (left, right) = FindNeighbors(i, smooth.Window / 2, times, runs);
                // Smoothing takes the mean of the record and its same-run neighbors within half
                // the window. For example, a 10 s window averages readings up to 5 s on either
                // side.
                return left.Append(value).Concat(right).Average();
            },
            Cleanup.Flatten => DrawLine(first, last, times),
            _ => (_, _) => null
        };
        for (var i = first; i <= last; i++)
        {
            // Records with no reading for the field are left untouched.
            if (records[i].ReadValue(field) is not { } original) continue;
            {
                if (computeValue(i, original) is not { } v) continue;
                {
                    var newValue = Math.Round(v, _accessor.Decimals);
                    // Both values are compared after rounding, so with zero decimals 72.4 smoothed
                    // to 72.2 is not recorded as a change.
                    if (newValue != Math.Round(original, _accessor.Decimals))
                        changes[i] = newValue;
                }
            }
        }

        return changes;
    }

    private Func<int, double, double?> DrawLine(int first, int last, List<DateTime> times)
    {
        // This is the nearest readable point before the range. The point after it is found the
        // same way past last.
        var before =
            Enumerable.Range(0, first)
                .Reverse()
                .Select(GetPoint)
                .Where(p => p != null)
                .FirstOrDefault();
        var after =
            Enumerable.Range(last + 1, times.Count - last - 1)
                .Select(GetPoint)
                .Where(p => p != null)
                .FirstOrDefault();
        if (before is { } start)
        {
            if (after is { } end)
            {
                var span = times[end.Item1] - times[start.Item1];
                if (span > TimeSpan.Zero)
                    return (i, _) => start.Item2 + (end.Item2 - start.Item2) * ((times[i] - times[start.Item1]) / span);
            }
            // When only an earlier point exists, or the two points share a timestamp, the earlier
            // value is held flat.
            return (_, _) => start.Item2;
        }
        return after is { } only
            ? (_, _) => only.Item2
            : (_, _) => null;
    }

    private (int, double)? GetPoint(int i) =>
        fit.Records[i].ReadValue(field) is { } v1
            ? (i, v1)
            : null;

    /// <summary>
    /// For heart rate with side medians of 100 and 100, a reading of 150 exceeds 140 and counts as
    /// a spike, and 55 falls below 60 and counts as a dropout. Either way it is replaced by the
    /// median of all neighbors.
    /// </summary>
    private double? Despike(double value,
        (List<double> prev, List<double> next) neighbors) =>
        neighbors.prev
            .Concat(neighbors.next)
            .ToList() is { Count: >= MinSpikeNeighbors } neighborValues
        && new[] { neighbors.prev, neighbors.next }
            .Where(s => s.Count >= MinSideNeighbors)
            .Select(CalculateMedian)
            .ToList() is { Count: > 0 } sideMedians
        && (sideMedians.All(_ => value > _accessor.SpikeRatio * _)
            || _accessor.HasDropouts && sideMedians.All(_ => value < DropoutRatio * _))
            ? CalculateMedian(neighborValues)
            : null;

    private (List<double> prev, List<double> next) FindNeighbors(int i, TimeSpan halfWindow,
        List<DateTime> times, int[] runs)
    {
        var prev = new List<double>();
        var next = new List<double>();
        // Each walk stops at the first record outside the half window or in another run. Records
        // without a reading are passed over but do not end the walk.
        for (var j = i - 1; j >= 0 && runs[j] == runs[i] && times[i] - times[j] <= halfWindow; j--)
            if (fit.Records[j].ReadValue(field) is { } vj)
                prev.Add(vj);
        for (var j = i + 1; j < times.Count && runs[j] == runs[i] && times[j] - times[i] <= halfWindow; j++)
            if (fit.Records[j].ReadValue(field) is { } vj)
                next.Add(vj);
        return (prev, next);
    }

    /// <summary>
    /// Times 0, 1, 2, 15 and 16 s give runs 0, 0, 0, 1 and 1, because the 13 s jump exceeds MaxGap.
    /// </summary>
    private static int[] NumberRuns(List<DateTime> times)
    {
        var runs = new int[times.Count];
        for (var i = 1; i < times.Count; i++)
            runs[i] = runs[i - 1] + (times[i] - times[i - 1] > MaxGap ? 1 : 0);
        return runs;
    }

    /// <summary>
    /// An even count averages the middle pair, so 1, 2, 3 and 4 give 2.5.
    /// </summary>
    private static double CalculateMedian(List<double> values)
    {
        var sorted = values.Order().ToList();
        var mid = sorted.Count / 2;
        return sorted.Count % 2 == 1
            ? sorted[mid]
            : (sorted[mid - 1] + sorted[mid]) / 2.0;
    }
}
