/*
 * Edit that always succeeds, copying the swim with the new pool length.
 */
namespace GalroVex.Model.PoolSwims;


public sealed record ChangePoolLengthEdit(PoolLength Length) : IPoolSwimEdit
{
    public Result<PoolSwim, string> Apply(PoolSwim swim) =>
        swim with { Pool = Length };
}
