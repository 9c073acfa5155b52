using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;

namespace GalroVex.Model.PoolSwims;

/// <summary>
/// One pool swim lap: a span of <see cref="SwimLength"/>s - active bouts and/or rests.
/// </summary>
public sealed record SwimLap(
    DateTime Start,
    DateTime End,
    ImmutableList<SwimLength> Lengths,
    int SourceIndex)
{
    /// <summary>Active bouts only, in chronological order. May be empty for rest-only laps.</summary>
    public IEnumerable<SwimLength.Active> ActiveLengths => Lengths.OfType<SwimLength.Active>();

    /// <summary>True iff this lap contains no active bouts.</summary>
    public bool IsRest => !ActiveLengths.Any();

    /// <summary>
    /// True when this lap contains both active and rest lengths.
    /// </summary>
    public bool HasActiveAndRestLengths => !IsRest && Lengths.Any(l => l is SwimLength.Rest);

    /// <summary>
    /// Covers the whole lap, including any rest lengths inside it.
    /// </summary>
    public TimeSpan ElapsedTime => End - Start;

    /// <summary>
    /// Sum of device-reported stroke counts across the active bouts, or null if
    /// no bout reported one. See <see cref="SwimLength.SumStrokeCounts"/>.
    /// </summary>
    public int? StrokeCount => SwimLength.SumStrokeCounts(ActiveLengths);

    /// <summary>
    /// The stroke of this lap: the single stroke of its active bouts, or mixed when
    /// they differ. Null for a lap with no active bouts.
    /// </summary>
    public Stroke? Stroke
    {
        get
        {
            var kinds = ActiveLengths
                .Select(l => l.Stroke)
                .Distinct()
                .ToList();
            // A null stroke counts as its own distinct value. All-null bouts give null, and null
            // beside freestyle gives Mixed.
            return kinds.Count switch
            {
                0 => null,
                1 => kinds[0],
                _ => PoolSwims.Stroke.Mixed,
            };
        }
    }

    /// <summary>
    /// Total distance covered by this lap in the given pool: number of active lengths times pool length.
    /// </summary>
    public double GetDistanceMeters(PoolLength pool) => pool.GetDistanceMeters(ActiveLengths.Count());

    /// <summary>
    /// Overridden because ImmutableList equality is by reference; here lengths are compared element
    /// by element, in order.
    /// </summary>
    public bool Equals(SwimLap? other) =>
        other is not null
        && Start == other.Start
        && End == other.End
        && SourceIndex == other.SourceIndex
        && Lengths.SequenceEqual(other.Lengths);

    /// <summary>
    /// Only the length count is hashed. Laps that are equal still hash alike, since Equals compares
    /// the full sequence.
    /// </summary>
    public override int GetHashCode() => HashCode.Combine(Start, End, SourceIndex, Lengths.Count);
}
