using System.Collections.Immutable;

namespace GalroVex.Model.PoolSwims;

public sealed record PoolSwim(PoolLength Pool, ImmutableList<SwimLap> Laps)
{
    public IEnumerable<SwimLength> Lengths => Laps.SelectMany(l => l.Lengths);
    public IEnumerable<SwimLength.Active> ActiveLengths => Lengths.OfType<SwimLength.Active>();

    public double DistanceMeters => Pool.GetDistanceMeters(ActiveLengths.Count());
    public TimeSpan ActiveTime => ActiveLengths.Aggregate(TimeSpan.Zero, (sum, l) => sum + l.Duration);
    /// <summary>
    /// Laps are assumed to be in time order, so the first lap's start and the last lap's end bound
    /// the whole swim; with no laps the elapsed time is zero.
    /// </summary>
    public TimeSpan ElapsedTime => Laps.Count == 0 ? TimeSpan.Zero : Laps[^1].End - Laps[0].Start;

    /// <summary>
    /// Finds the length that starts at the given moment, as a (lap index, length index) pair. Used to re-find a
    /// length after an edit has changed the swim, since lengths have no index of their own.
    /// </summary>
    /// <returns>An error (with an explanation) when no length starts at that moment.</returns>
    public Result<(int Lap, int Length), string> FindLength(DateTime start)
    {
        for (var i = 0; i < Laps.Count; i++)
        {
            // The first match wins. If two lengths share a start, the earlier one in lap order is
            // the one found.
            var lengthIndex = Laps[i].Lengths.FindIndex(l => l.Start == start);
            if (lengthIndex >= 0) return (i, lengthIndex);
        }

        return "That length is no longer in the swim.";
    }

    /// <summary>Finds the lengths that overlap the given range, in the order they were swum.</summary>
    public IReadOnlyList<SwimLength> FindLengthsBetween(DateTime from, DateTime to)
    {
        // The range may be given in either order. The bounds are inclusive, so a length that only
        // touches an end of the range still counts.
        var (first, last) = from <= to ? (from, to) : (to, from);
        return Lengths.Where(l => l.Start <= last && l.End >= first).ToList();
    }

    /// <summary>
    /// Finds the lengths of the lap containing <paramref name="anchorStart"/> that overlap the range between
    /// <paramref name="anchorStart"/> and <paramref name="at"/>. Used by the timeline to restrict a drag to one lap.
    /// </summary>
    public IReadOnlyList<SwimLength> FindLengthsInLapBetween(DateTime anchorStart, DateTime at)
    {
        var lap = Laps.Find(l => l.Lengths.Any(length => length.Start == anchorStart));
        if (lap is null) return [];

        var (first, last) = anchorStart <= at ? (anchorStart, at) : (at, anchorStart);
        // The lower bound is strict. A length ending exactly where the range starts is left out,
        // unlike in FindLengthsBetween.
        return lap.Lengths.Where(l => l.End > first && l.Start <= last).ToList();
    }

    /// <summary>
    /// Laps are compared item by item, because an immutable list on its own compares by reference
    /// and would make equal swims unequal.
    /// </summary>
    public bool Equals(PoolSwim? other) => other is not null && Pool == other.Pool && Laps.SequenceEqual(other.Laps);

    /// <summary>
    /// Only the lap count is hashed. This stays consistent with Equals, since equal swims always
    /// have the same number of laps.
    /// </summary>
    public override int GetHashCode() => HashCode.Combine(Pool, Laps.Count);
}
