using System;

namespace GalroVex.Model.PoolSwims;

/// <summary>
/// Requests replacing one length with two halves. The applier dispatches
/// <see cref="PoolSwimEdits.SplitLengthInHalf"/>.
/// </summary>
public sealed record SplitLengthInHalfEdit(DateTime LengthStart) : IPoolSwimEdit
{
    /// <summary>
    /// The target length is named by its start time, not by its position in the lap.
    /// </summary>
    public Result<PoolSwim, string> Apply(PoolSwim swim) =>
        PoolSwimEdits.SplitLengthInHalf(swim, LengthStart);
}
