using System;
using System.Collections.Generic;
using System.Linq;

namespace GalroVex.Model.PoolSwims;

/// <summary>
/// One span in a pool swim (see <see cref="PoolSwim"/>): either an active bout or a rest.
/// </summary>
public abstract record SwimLength(DateTime Start, TimeSpan Duration, int? SourceIndex)
{
    /// <summary>
    /// Derived, so changing Start or Duration moves End with it.
    /// </summary>
    public DateTime End => Start + Duration;

    /// <summary>A span where the swimmer was actively swimming: stroke, optional device stroke count,
    /// and the FIT record index this was produced from.</summary>
    public sealed record Active(
        DateTime Start,
        TimeSpan Duration,
        Stroke? Stroke,
        int? StrokeCount,
        int? SourceIndex) : SwimLength(Start, Duration, SourceIndex)
    {
        /// <summary>
        /// Speed for an active bout: pool length meters divided by duration.
        /// </summary>
        public double GetSpeed(PoolLength pool) =>
            Duration > System.TimeSpan.Zero
                ? pool.Meters / Duration.TotalSeconds
                : 0d;
    }

    /// <summary>
    /// A span between active bouts - the period between consecutive lengths.
    /// </summary>
    public sealed record Rest(
        DateTime Start,
        TimeSpan Duration,
        int? SourceIndex) : SwimLength(Start, Duration, SourceIndex);

    /// <summary>
    /// Sum of device-reported stroke counts across a sequence of active lengths.
    /// If no bout has the field, returns null rather
    /// than zero — "device didn't report" is not the same as "0 strokes".
    /// </summary>
    public static int? SumStrokeCounts(IEnumerable<Active> lengths)
    {
        // Materialized so the sequence is enumerated once for both the check and the sum.
        var counts = lengths
            .Select(l => l.StrokeCount)
            .ToList();
        // Once any bout reports a count, missing counts add zero, so 20, null, 18 gives 38.
        // All-null or an empty sequence gives null.
        return counts.Any(c => c is not null)
            ? counts.Sum(c => c ?? 0)
            : null;
    }
}
