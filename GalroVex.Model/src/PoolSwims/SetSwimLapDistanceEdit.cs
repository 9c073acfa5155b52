using System;

namespace GalroVex.Model.PoolSwims;

/// <summary>
/// Records one requested change to a lap's pool distance.
/// </summary>
public sealed record SetSwimLapDistanceEdit(DateTime LapStart, double Meters) : IPoolSwimEdit
{
    /// <summary>
    /// Failure is reported as the string side of the result rather than as a swim.
    /// </summary>
    public Result<PoolSwim, string> Apply(PoolSwim swim) =>
        PoolSwimEdits.SetLapDistance(swim, LapStart, Meters);
}
