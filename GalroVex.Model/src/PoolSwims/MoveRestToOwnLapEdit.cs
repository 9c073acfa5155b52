/*
 * Edit that names one length by its start time and forwards it to PoolSwimEdits.MoveRestToOwnLap.
 */
namespace GalroVex.Model.PoolSwims;

using System;

public sealed record MoveRestToOwnLapEdit(DateTime LengthStart) : IPoolSwimEdit
{
    public Result<PoolSwim, string> Apply(PoolSwim swim) =>
        PoolSwimEdits.MoveRestToOwnLap(swim, LengthStart);
}
