using System.Collections.Immutable;

namespace GalroVex.Model.PoolSwims;

/// <summary>
/// Edits of the lengths and laps a swim is made of. Each edit returns the changed swim, or an explanation when it
/// can't be made. Lengths are named by their start, since their indexes change as the swim is edited.
/// </summary>
static class PoolSwimEdits
{
    /// <summary>Splits a length exactly in half, as two active lengths that together cover the same time.</summary>
    public static Result<PoolSwim, string> SplitLengthInHalf(PoolSwim swim, DateTime lengthStart)
    {
        if (!swim.FindLength(lengthStart).TryGetValue(out var position, out var error)) return error;
        if (swim.Laps[position.Lap].Lengths[position.Length] is not SwimLength.Active active)
            return "Only a swimming length can be split.";

        return SplitLength(swim, lengthStart, active.Duration / 2);
    }

    /// <summary>
    /// Splits a length into two, the first taking the given amount of time and the second the remainder.
    /// A swimming length's stroke count is shared between the parts in proportion to their time.
    /// </summary>
    public static Result<PoolSwim, string> SplitLength(PoolSwim swim, DateTime lengthStart, TimeSpan first)
    {
        if (!swim.FindLength(lengthStart).TryGetValue(out var position, out var error)) return error;
        var (lap, lengthIndex) = position;

        var length = swim.Laps[lap].Lengths[lengthIndex];
        // Zero, a negative time, or the whole duration would leave an empty part.
        if (first <= TimeSpan.Zero || first >= length.Duration) return "The split must fall inside the length.";
        // For example, a length from 10.2 s to 12.8 s cannot be split at 10.9 s, because both
        // parts would start in second 10.
        if (!StartsInOwnSecond(length.Start, length.Start + first, length.End))
            return "Each part of a split must start in its own second, since a file stores whole seconds.";

        var rest = length.Duration - first;
        var pieces = length is SwimLength.Active active
            ? new SwimLength[]
            {
                active with { Duration = first, StrokeCount = ScaleStrokeCount(active.StrokeCount, first / length.Duration) },
                active with
                {
                    Start = active.Start + first,
                    Duration = rest,
                    StrokeCount = active.StrokeCount - ScaleStrokeCount(active.StrokeCount, first / length.Duration),
                },
            }
            : new SwimLength[]
            {
                length with { Duration = first },
                length with { Start = length.Start + first, Duration = rest },
            };
        return ReplaceLengths(swim, lap, lengthIndex, 1, pieces);
    }

    /// <summary>
    /// Whether the split falls in a later whole second than the start, and the end in a later whole second than the
    /// split, so that both parts keep a start of their own when stored in whole seconds.
    /// </summary>
    static bool StartsInOwnSecond(DateTime start, DateTime split, DateTime end) =>
        ToWholeSecond(start) < ToWholeSecond(split) && ToWholeSecond(split) < ToWholeSecond(end);

    /// <summary>A moment counted in whole seconds, discarding any fraction of a second.</summary>
    static long ToWholeSecond(DateTime at) => at.Ticks / TimeSpan.TicksPerSecond;

    /// <summary>
    /// Merges lengths that follow each other in one lap into one swimming length, which spans their combined time and
    /// carries their combined stroke count.
    /// </summary>
    public static Result<PoolSwim, string> MergeLengths(PoolSwim swim, IReadOnlyList<DateTime>? lengthStarts)
    {
        if (lengthStarts is not { Count: >= 2 }) return "Select two or more lengths to merge.";
        if (!swim.FindLength(lengthStarts[0]).TryGetValue(out var position, out var error)) return error;

        var (lap, lengthIndex) = position;
        // Taking as many lengths as were given, starting from the first one, means the starts must
        // be in swim order. If too few lengths remain in the lap, the comparison fails.
        var taken = swim.Laps[lap].Lengths.Skip(lengthIndex).Take(lengthStarts.Count).ToList();
        if (!taken.Select(l => l.Start).SequenceEqual(lengthStarts))
            return "Only lengths next to each other in one lap can be merged.";

        var lengths = taken.OfType<SwimLength.Active>().ToList();
        // This rejects a selection that contains any rest.
        if (lengths.Count != taken.Count) return "Only swimming lengths can be merged.";

        SwimLength merged = lengths[0] with
        {
            Duration = lengths[^1].End - lengths[0].Start,
            StrokeCount = SwimLength.SumStrokeCounts(lengths),
        };
        return ReplaceLengths(swim, lap, lengthIndex, lengths.Count, [merged]);
    }

    /// <summary>Turns swimming lengths into rests, merging rests that end up next to each other.</summary>
    public static Result<PoolSwim, string> DeleteLengths(PoolSwim swim, IReadOnlyList<DateTime>? lengthStarts) =>
        ChangeEach<SwimLength.Active>(swim, lengthStarts, "Only swimming lengths can be deleted.",
            a => new SwimLength.Rest(a.Start, a.Duration, a.SourceIndex));

    /// <summary>The opposite of <see cref="DeleteLengths"/>.</summary>
    public static Result<PoolSwim, string> MakeRestsActive(PoolSwim swim, IReadOnlyList<DateTime>? restStarts) =>
        ChangeEach<SwimLength.Rest>(swim, restStarts, "Only rests can become swimming lengths.",
            r => new SwimLength.Active(r.Start, r.Duration, null, null, r.SourceIndex));

    /// <summary>
    /// Turns the start of a rest into a swimming length as long as the median swimming length of the nearest lap that
    /// has any, leaving the remaining time a rest. A rest no longer than that becomes a swimming length whole.
    /// </summary>
    public static Result<PoolSwim, string> InsertLengthAtStart(PoolSwim swim, DateTime restStart) => InsertLength(swim, restStart, atEnd: false);

    /// <summary>Like <see cref="InsertLengthAtStart"/>, but takes the new length from the end of the rest.</summary>
    public static Result<PoolSwim, string> InsertLengthAtEnd(PoolSwim swim, DateTime restStart) => InsertLength(swim, restStart, atEnd: true);

    static Result<PoolSwim, string> InsertLength(PoolSwim swim, DateTime restStart, bool atEnd)
    {
        if (!swim.FindLength(restStart).TryGetValue(out var position, out var error)) return error;
        var (lap, lengthIndex) = position;
        if (swim.Laps[lap].Lengths[lengthIndex] is not SwimLength.Rest rest) return "A length can only be inserted into a rest.";
        // The median is taken from this lap if it has swimming lengths, otherwise from the closest
        // lap that does.
        if (FindNearestLapDuration(swim, lap) is not { } nearest) return "The swim has no swimming lengths to take a duration from.";

        // A rest no longer than one length becomes a swimming length whole.
        if (rest.Duration <= nearest) return MakeRestsActive(swim, [restStart]);

        // When inserting at the end, the first part of the split stays a rest and the second part,
        // as long as the median, becomes the swimming length.
        var first = atEnd ? rest.Duration - nearest : nearest;
        if (!SplitLength(swim, restStart, first).TryGetValue(out var split, out error)) return error;

        // The split changed the lengths, so the piece to activate is found again by its start.
        var activeStart = atEnd ? rest.Start + first : restStart;
        return MakeRestsActive(split, [activeStart]);
    }

    /// <summary>Sets the stroke of the given swimming lengths.</summary>
    public static Result<PoolSwim, string> ChangeStroke(PoolSwim swim, IReadOnlyList<DateTime>? lengthStarts, Stroke stroke) =>
        ChangeEach<SwimLength.Active>(swim, lengthStarts, "Only swimming lengths have a stroke.", a => a with { Stroke = stroke });

    /// <summary>
    /// Splits the lap holding the given length so that each run of rests and each run of swimming lengths in it
    /// becomes a lap of its own.
    /// </summary>
    public static Result<PoolSwim, string> MoveRestToOwnLap(PoolSwim swim, DateTime lengthStart)
    {
        if (!swim.FindLength(lengthStart).TryGetValue(out var position, out var error)) return error;
        var (lap, _) = position;
        if (!swim.Laps[lap].HasActiveAndRestLengths) return "The lap has no rest among its swimming lengths.";

        // The lap is replaced in place by its runs, which keeps the order of the other laps.
        return swim with { Laps = swim.Laps.RemoveAt(lap).InsertRange(lap, SplitLapAtRests(swim.Laps[lap])) };
    }

    /// <summary>Does what <see cref="MoveRestToOwnLap"/> does for every lap that holds both swimming lengths and rests.</summary>
    public static Result<PoolSwim, string> MoveRestsToOwnLaps(PoolSwim swim)
    {
        if (!swim.Laps.Any(l => l.HasActiveAndRestLengths)) return "No lap has a rest among its swimming lengths.";

        return swim with { Laps = swim.Laps.SelectMany(l => l.HasActiveAndRestLengths ? SplitLapAtRests(l) : [l]).ToImmutableList() };
    }

    /// <summary>
    /// Sets the distance of the lap starting at the given moment by splitting or merging its lengths, one at a time,
    /// until its swimming lengths cover that distance (at least one length).
    /// </summary>
    public static Result<PoolSwim, string> SetLapDistance(PoolSwim swim, DateTime lapStart, double meters)
    {
        // Rounds to whole lengths, half away from zero, and never goes below one. For example,
        // 62.5 m in a 25 m pool gives 3 lengths.
        var target = Math.Max(1, (int)Math.Round(meters / swim.Pool.Meters, MidpointRounding.AwayFromZero));

        var result = swim;
        while (true)
        {
            // Each pass re-finds the lap by its start, since every split or merge rebuilds the
            // swim.
            var current = result.Laps.FirstOrDefault(l => l.Start == lapStart);
            if (current is null) return "That lap is no longer in the swim.";

            var activeCount = current.ActiveLengths.Count();
            if (activeCount == 0) return "A rest lap has no active lengths.";
            if (activeCount == target) return result;
            // Each pass changes the active count by one. An edit that fails, such as a split
            // landing inside one second, ends the loop with its message.
            if (!(activeCount < target ? AddLength(result, current) : RemoveLength(result, current)).TryGetValue(out result, out var error)) return error;
        }
    }

    static Result<PoolSwim, string> AddLength(PoolSwim swim, SwimLap lap)
    {
        // A suggested split in the lap is taken first; otherwise the longest length is split.
        var longest = lap.ActiveLengths.MaxBy(a => a.Duration)!.Start;
        var lengthStart = (FindSuggestionInLap<PoolSwimSuggestion.SplitLength>(swim, lap)?.LengthStart) ?? longest;

        return SplitLengthInHalf(swim, lengthStart);
    }

    static Result<PoolSwim, string> RemoveLength(PoolSwim swim, SwimLap lap)
    {
        if (FindSuggestionInLap<PoolSwimSuggestion.MergeLengths>(swim, lap) is { } merge)
            return merge.Apply(swim);

        // This looks only at pairs of swimming lengths directly next to each other, and merges the
        // pair with the smallest combined duration.
        var shortest = lap.Lengths.Zip(lap.Lengths.Skip(1))
            .Where(p => p.First is SwimLength.Active && p.Second is SwimLength.Active)
            .Select(p => ((SwimLength First, SwimLength Second)?)p)
            .MinBy(p => p!.Value.First.Duration + p.Value.Second.Duration);
        // The nullable cast makes MinBy return null when there is no pair, instead of throwing.
        if (shortest is not { } pair) return "The lap has no two active lengths next to each other to merge.";
        return MergeLengths(swim, [pair.First.Start, pair.Second.Start]);
    }

    static T? FindSuggestionInLap<T>(PoolSwim swim, SwimLap lap) where T : PoolSwimSuggestion =>
        PoolSwimSuggestion.Find(swim).OfType<T>().FirstOrDefault(s => lap.Lengths.Any(l => l.Start == s.LengthStart));

    /// <summary>
    /// The median duration of the swimming lengths of the nearest lap that has any, or null when no lap has one.
    /// </summary>
    internal static TimeSpan? FindNearestLapDuration(PoolSwim swim, int lap)
    {
        // When two laps are equally near, the earlier one wins, because OrderBy keeps the original
        // order for ties.
        var nearest = swim.Laps.Select((l, i) => (Lap: l, Distance: Math.Abs(i - lap)))
            .Where(p => p.Lap.ActiveLengths.Any())
            .OrderBy(p => p.Distance)
            .Select(p => p.Lap)
            .FirstOrDefault();

        return nearest is null ? null : FindMedian(nearest.ActiveLengths.Select(a => a.Duration));
    }

    internal static TimeSpan FindMedian(IEnumerable<TimeSpan> values)
    {
        var sorted = values.Order().ToList();
        var middle = sorted.Count / 2;
        // With an even count, the two middle values are averaged. For example, 30 s and 34 s give
        // 32 s.
        return sorted.Count % 2 == 1 ? sorted[middle] : (sorted[middle - 1] + sorted[middle]) / 2;
    }

    static IEnumerable<SwimLap> SplitLapAtRests(SwimLap lap)
    {
        var runs = new List<List<SwimLength>>();
        foreach (var length in lap.Lengths)
        {
            // A new run starts whenever a length's kind differs from the kind of the current run.
            if (runs.Count == 0 || runs[^1][0] is SwimLength.Rest != length is SwimLength.Rest) runs.Add([]);
            runs[^1].Add(length);
        }

        for (var i = 0; i < runs.Count; i++)
        {
            // The first run keeps the lap's start and the last run keeps its end. Each run in
            // between ends where the next run begins, so no time is lost between the new laps.
            var start = i == 0 ? lap.Start : runs[i][0].Start;
            var end = i == runs.Count - 1 ? lap.End : runs[i + 1][0].Start;
            // Every new lap keeps the original lap's SourceIndex.
            yield return new SwimLap(start, end, runs[i].ToImmutableList(), lap.SourceIndex);
        }
    }

    static Result<PoolSwim, string> ChangeEach<T>(PoolSwim swim, IReadOnlyList<DateTime>? lengthStarts, string wrongKindError, Func<T, SwimLength> change)
        where T : SwimLength
    {
        if (lengthStarts is not { Count: > 0 }) return "Select a length first.";

        // Each length is found by where it started, because none of them have a stable index while the swim is being edited.
        var result = swim;
        var changedLaps = new HashSet<int>();
        foreach (var lengthStart in lengthStarts)
        {
            // An unknown start or a wrong kind stops the whole edit, and none of the changes made
            // so far are returned.
            if (!result.FindLength(lengthStart).TryGetValue(out var position, out var error)) return error;
            var (lap, lengthIndex) = position;
            if (result.Laps[lap].Lengths[lengthIndex] is not T length) return wrongKindError;

            var newLengths = result.Laps[lap].Lengths.SetItem(lengthIndex, change(length));
            result = Replace(result, lap, result.Laps[lap] with { Lengths = newLengths });
            changedLaps.Add(lap);
        }

        // Turning lengths into rests can leave rests next to each other; each such run becomes one rest.
        foreach (var lap in changedLaps)
            result = Replace(result, lap, result.Laps[lap] with { Lengths = MergeAdjacentRests(result.Laps[lap].Lengths) });

        return result;
    }

    static ImmutableList<SwimLength> MergeAdjacentRests(ImmutableList<SwimLength> lengths)
    {
        var builder = ImmutableList.CreateBuilder<SwimLength>();
        foreach (var length in lengths)
        {
            if (length is SwimLength.Rest && builder.Count > 0 && builder[^1] is SwimLength.Rest previous)
            {
                // The merged rest runs to the later rest's end, so any gap between the two rests
                // becomes part of it.
                builder[^1] = previous with { Duration = length.End - previous.Start };
                continue;
            }
            builder.Add(length);
        }
        return builder.ToImmutable();
    }

    /// <summary>The stroke count a given fraction of a length's count would give, used to split a length's count between its halves.</summary>
    static int? ScaleStrokeCount(int? strokeCount, double fraction) => strokeCount is { } count ? (int)Math.Round(count * fraction, MidpointRounding.AwayFromZero) : null;

    static PoolSwim ReplaceLengths(PoolSwim swim, int lap, int index, int count, IEnumerable<SwimLength> with) =>
        Replace(swim, lap, swim.Laps[lap] with { Lengths = swim.Laps[lap].Lengths.RemoveRange(index, count).InsertRange(index, with) });

    static PoolSwim Replace(PoolSwim swim, int lap, SwimLap with) => swim with { Laps = swim.Laps.SetItem(lap, with) };
}
