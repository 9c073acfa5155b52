using System.Collections.Generic;

namespace GalroVex.Data;

/// <param name="Matches">The workouts that match.</param>
/// <param name="Unknown">Files whose sport data hasn't been read.</param>
/// <param name="UnknownFields">The fields those files were never checked
/// against.</param>
public sealed record QueryResults(
    IReadOnlyList<Workout> Matches,
    IReadOnlyList<Workout> Unknown,
    SummaryFields UnknownFields)
{
    /// <summary>
    /// Empty results, shared as one instance.
    /// </summary>
    public static readonly QueryResults None =
        new([], [], SummaryFields.None);
}
