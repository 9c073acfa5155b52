/*
 * Edit that deletes the lengths listed by start time; PoolSwimEdits.DeleteLengths returns the new
 * swim or an error message.
 */
namespace GalroVex.Model.PoolSwims;

using System;
using System.Collections.Generic;

public sealed record DeleteLengthsEdit(IReadOnlyList<DateTime> LengthStarts) : IPoolSwimEdit
{
    public Result<PoolSwim, string> Apply(PoolSwim swim) =>
        PoolSwimEdits.DeleteLengths(swim, LengthStarts);
}
