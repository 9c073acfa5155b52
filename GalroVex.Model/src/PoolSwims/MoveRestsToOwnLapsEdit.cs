/*
 * Parameterless edit that runs PoolSwimEdits.MoveRestsToOwnLaps over the whole swim.
 */
namespace GalroVex.Model.PoolSwims;


public sealed record MoveRestsToOwnLapsEdit : IPoolSwimEdit
{
    public Result<PoolSwim, string> Apply(PoolSwim swim) =>
        PoolSwimEdits.MoveRestsToOwnLaps(swim);
}
