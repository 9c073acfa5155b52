using Dynastream.Fit;
using GalroVex.Model.Extensions;
using GalroVex.Model.Workouts;
using System;
using System.Collections.Generic;
using System.Linq;
using Units;

namespace GalroVex.Data.Fit;

/// <summary>
/// The contiguous run of records that make up an activity. Records separated by a long gap are
/// split into separate runs, and records the corruption detector flags are cut out. The biggest
/// run is the activity.
/// </summary>
public sealed class RecordRun
{
    public static readonly TimeSpan MaxGap = TimeSpan.FromHours(12);

    public static RecordRun Parse(List<RecordMesg> records)
    {
        // Records are sorted by timestamp before splitting, because gaps are measured only between
        // neighbours. The list is copied first, so the caller's list keeps its order.
        var run = MakeDistanceCumulative(FindLargest(records.ToList().Sorted(MessageExtensions.SortByTimestamp)));

        // Reference equality, because distinct record objects may carry equal field values. Only
        // the flagged instances should be dropped.
        var rejected = new HashSet<RecordMesg>(FindRejected(run), ReferenceEqualityComparer.Instance);

        // Rejection runs after distance is made cumulative, so removed records have already passed
        // their totals on to later ones.
        return new RecordRun(run.Where(record => !rejected.Contains(record)).ToList());
    }

    public List<RecordMesg> Records { get; }

    private RecordRun(List<RecordMesg> records)
    {
        Records = records;
    }

    public static bool IsPlausible(RecordMesg record)
    {
        // A record without a timestamp cannot be placed in a run.
        if (record.GetTimestamp() is null) return false;

        var speed = record.GetEnhancedSpeed();

        // A missing speed is accepted. Only a speed at or above 1000 m/s is implausible.
        return speed is null || speed < MaxSpeed.Value;
    }

    /// <summary>
    /// Records that the corruption detector flags.
    /// </summary>
    public static List<RecordMesg> FindRejected(IEnumerable<RecordMesg> records)
    {
        var detector = new RecordCorruptionDetector();

        return records.Where(record => detector.EvaluateRecord(RecordValuesReader.Read(record)) is RecordCorruptionStatus.Rejected).ToList();
    }

    private static readonly Quantity MaxSpeed = new(1000.0, Units.Unit.MetersPerSecond);

    /// <summary>
    /// Splits the records wherever consecutive timestamps are more than <see cref="MaxGap"/> apart
    /// and returns the run with the most records.
    /// </summary>
    public static List<RecordMesg> FindLargest(List<RecordMesg> records)
    {
        var runs = new List<List<RecordMesg>>();

        foreach (var record in records)
        {
            // The gap is measured from the last record kept. Exactly MaxGap apart still counts as
            // one run.
            if (!runs.Any() || record.InstantOfTime() - runs[^1][^1].InstantOfTime() > MaxGap)
            {
                runs.Add(new());
            }

            runs[^1].Add(record);
        }

        // On ties MaxBy keeps the earliest run. Empty input gives an empty list.
        return runs.MaxBy(run => run.Count) ?? new();
    }

    /// <summary>
    /// Distance is cumulative, but a reading can fall below the previous total.
    /// A record without a reading, or with a lower reading that is not followed by a fresh start,
    /// takes the previous total. When the odometer really starts over, the previous total is added
    /// to that record and every later one, so the measure never falls.
    /// </summary>
    public static List<RecordMesg> MakeDistanceCumulative(List<RecordMesg> source)
    {
        // The records are copied so the caller's messages are never changed.
        var records = source.Select(r => new RecordMesg(r)).ToList();
        var distance = 0d;

        foreach (var i in Enumerable.Range(0, records.Count))
        {
            var reading = records[i].GetDistance();

            // A dip with no later positive reading below the total is treated as a glitch. For
            // example, readings 100, 40, 120 give 100, 100, 120.
            if (reading is null || reading < distance && !StartsOver(records, i + 1, distance))
            {
                records[i].SetDistance((float)distance);
            }
            else if (reading < distance)
            {
                // A real restart offsets this record and every later one, and distance moves to
                // this record's new total. For example, readings 100, 5, 20 give 100, 105, 120.
                AddDistance(records.Slice(i, records.Count - i), distance);
                distance = records[i].GetDistance().Value;
            }
            else
            {
                distance = reading.Value;
            }
        }

        return records;
    }

    /// <summary>
    /// Whether the next positive distance reading from <paramref name="next"/> on is still below
    /// the cumulative total, meaning the odometer really started over.
    /// </summary>
    private static bool StartsOver(List<RecordMesg> records, int next, double cumulative)
        => records.Skip(next).Select(r => r.GetDistance()).FirstOrDefault(d => d > 0) is { } fresh && fresh < cumulative;

    public static void AddDistance(IEnumerable<RecordMesg> records, double distance)
    {
        foreach (var record in records)
        {
			// A record with no reading gets the offset added to zero.
			record.SetDistance((float)(record.GetDistance().GetValueOrDefault() + distance));
		}
	}
}
