using System;
using System.Collections.Generic;
using System.Linq;

namespace GalroVex.Model.PoolSwims;

///<summary>Something the app noticed in a pool swim's data that the user may
///want to fix. Not automatic, nothing is applied until the user asks.</summary>
public abstract record PoolSwimSuggestion(DateTime LengthStart) : IPoolSwimEdit
{
    /// <summary>
    /// Returns an error message instead of throwing, so ApplyAll can skip a suggestion that no
    /// longer fits.
    /// </summary>
    public abstract Result<PoolSwim, string> Apply(PoolSwim swim);

    public sealed record SplitLength(DateTime LengthStart) : PoolSwimSuggestion(LengthStart)
    {
        public override Result<PoolSwim, string> Apply(PoolSwim swim) =>
            PoolSwimEdits.SplitLengthInHalf(swim, LengthStart);
    }

    public sealed record MergeLengths(DateTime LengthStart, DateTime SecondStart) : PoolSwimSuggestion(LengthStart)
    {
        public override Result<PoolSwim, string> Apply(PoolSwim swim) =>
            PoolSwimEdits.MergeLengths(swim, [LengthStart, SecondStart]);
    }

    public sealed record RestToOwnLap(DateTime LengthStart) : PoolSwimSuggestion(LengthStart)
    {
        public override Result<PoolSwim, string> Apply(PoolSwim swim) =>
            PoolSwimEdits.MoveRestToOwnLap(swim, LengthStart);
    }

    ///<summary>An active length at least this many times its own stroke's
    ///median length-duration is suspiciously long, most likely a missed
    ///push-off.</summary>
    public const double SplitRatio = 1.75;

    ///<summary>Each of two active lengths in the same lap is suspiciously short
    ///at most this fraction of the median duration.</summary>
    public const double MergePartRatio = 0.6;

    ///<summary>Their combined duration is at least this fraction of the median.</summary>
    public const double MergeSumMinRatio = 0.75;

    ///<summary>And at most this fraction, so unrelated genuinely short lengths
    ///are not merged together just because they sit next to each other.</summary>
    public const double MergeSumMaxRatio = 1.25;

    ///<summary>Minimum number of matching-stroke active lengths needed before the
    ///median duration is trusted as a reference. Below this, no suggestion is made.</summary>
    public const int MinLengthsForReference = 4;

    /// <summary>
    /// Suggestions come out in lap order, then length order within each lap.
    /// </summary>
    public static IReadOnlyList<PoolSwimSuggestion> Find(PoolSwim swim)
    {
        var suggestions = new List<PoolSwimSuggestion>();

        foreach (var lap in swim.Laps)
        {
            // A mixed lap is identified by the start of its first length, not by the rest length
            // itself.
            if (lap.HasActiveAndRestLengths)
                suggestions.Add(new RestToOwnLap(lap.Lengths[0].Start));

            for (var i = 0; i < lap.Lengths.Count; i++)
            {
                if (lap.Lengths[i] is not SwimLength.Active active)
                    continue;

                // The reference is computed separately for each length's own stroke, so
                // mixed-stroke laps are judged per stroke.
                var reference = FindReferenceDuration(swim, lap, active.Stroke);
                if (reference is not { } duration)
                    continue;

                // A split is checked first, and the continue keeps a split length from also
                // starting a merge.
                if (active.Duration >= duration * SplitRatio)
                {
                    suggestions.Add(new SplitLength(active.Start));
                    continue;
                }

                // Only the immediately following length can pair up, and a rest length between two
                // active ones blocks the merge.
                if (i + 1 >= lap.Lengths.Count || lap.Lengths[i + 1] is not SwimLength.Active next)
                    continue;

                if (active.Stroke != next.Stroke)
                    continue;

                var sum = active.Duration + next.Duration;
                // With a 30s median, each part must be at most 18s and the sum must fall between
                // 22.5s and 37.5s.
                var bothSmall = active.Duration <= duration * MergePartRatio && next.Duration <= duration * MergePartRatio;
                if (!bothSmall || sum < duration * MergeSumMinRatio || sum > duration * MergeSumMaxRatio)
                    continue;

                suggestions.Add(new MergeLengths(active.Start, next.Start));
                i++; //the next length is the second half of that merge suggestion, so move past it
            }
        }

        return suggestions;
    }

    ///<summary>Applies every suggestion in sequence, skipping any one that no
    ///longer applies by the time it's reached (two suggestions can target the
    ///same pair of lengths).</summary>
    public static PoolSwim ApplyAll(PoolSwim swim, IEnumerable<PoolSwimSuggestion> suggestions) =>
        suggestions.Aggregate(swim,
            (current, s) => s.Apply(current).Match(next => next, _ => current));

    /// <summary>
    /// Prefers the lap's own median once it has at least four same-stroke lengths, then falls back
    /// to the whole swim. Returns null if neither has four.
    /// </summary>
    private static TimeSpan? FindReferenceDuration(PoolSwim swim, SwimLap lap, Stroke? stroke)
    {
        // Null strokes compare equal here, so lengths with no stroke are measured against each
        // other.
        var lapDurations = lap.ActiveLengths
            .Where(a => a.Stroke == stroke)
            .Select(a => a.Duration)
            .ToList();

        if (lapDurations.Count >= MinLengthsForReference)
            return PoolSwimEdits.FindMedian(lapDurations);

        var swimDurations = swim.ActiveLengths
            .Where(a => a.Stroke == stroke)
            .Select(a => a.Duration)
            .ToList();

        return swimDurations.Count < MinLengthsForReference ? null : PoolSwimEdits.FindMedian(swimDurations);
    }
}
