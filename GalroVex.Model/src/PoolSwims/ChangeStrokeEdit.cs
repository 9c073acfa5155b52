/*
 * Edit that sets a stroke on the lengths listed by start time, forwarding to
 * PoolSwimEdits.ChangeStroke and returning its result or error.
 */
namespace GalroVex.Model.PoolSwims;

using System;
using System.Collections.Generic;

public sealed record ChangeStrokeEdit(IReadOnlyList<DateTime> LengthStarts, Stroke Stroke) : IPoolSwimEdit
{
    public Result<PoolSwim, string> Apply(PoolSwim swim) =>
        PoolSwimEdits.ChangeStroke(swim, LengthStarts, Stroke);
}
