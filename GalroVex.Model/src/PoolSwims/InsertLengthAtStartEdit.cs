/*
 * Edit that hands a rest's start time to PoolSwimEdits.InsertLengthAtStart and returns its result
 * as is.
 */
namespace GalroVex.Model.PoolSwims;

using System;

public sealed record InsertLengthAtStartEdit(DateTime RestStart) : IPoolSwimEdit
{
    public Result<PoolSwim, string> Apply(PoolSwim swim) =>
        PoolSwimEdits.InsertLengthAtStart(swim, RestStart);
}
