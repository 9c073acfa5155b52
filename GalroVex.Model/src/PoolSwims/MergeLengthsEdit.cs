/*
 * Edit that merges the lengths listed by start time through PoolSwimEdits.MergeLengths, which
 * returns the swim or an error.
 */
namespace GalroVex.Model.PoolSwims;

using System;
using System.Collections.Generic;

public sealed record MergeLengthsEdit(IReadOnlyList<DateTime> LengthStarts) : IPoolSwimEdit
{
    public Result<PoolSwim, string> Apply(PoolSwim swim) =>
        PoolSwimEdits.MergeLengths(swim, LengthStarts);
}
