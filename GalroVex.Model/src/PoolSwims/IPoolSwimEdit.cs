namespace GalroVex.Model.PoolSwims;
public interface IPoolSwimEdit
{
    /// <summary>
    /// Returns the edited swim, or a string on the error side when the edit cannot be applied.
    /// </summary>
    Result<PoolSwim, string> Apply(PoolSwim swim);
}
