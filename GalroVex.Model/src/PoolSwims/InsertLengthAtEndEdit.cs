/*
 * Edit that hands a rest's start time to PoolSwimEdits.InsertLengthAtEnd and returns its result as
 * is.
 */
namespace GalroVex.Model.PoolSwims;

using System;

public sealed record InsertLengthAtEndEdit(DateTime RestStart) : IPoolSwimEdit
{
    public Result<PoolSwim, string> Apply(PoolSwim swim) =>
        PoolSwimEdits.InsertLengthAtEnd(swim, RestStart);
}
