namespace GalroVex.Model.PoolSwims;

///<summary>The outcome of reading a pool swim: not a pool swim, unreadable,
///or readable with its saved and current state.</summary>
public abstract record PoolSwimReading
{
    /// <summary>
    /// The private constructor keeps the nested records below as the only kinds of reading.
    /// </summary>
    private PoolSwimReading() { }

    public sealed record NotPoolSwim : PoolSwimReading;

    public sealed record Unreadable(string Reason) : PoolSwimReading;

    public sealed record Readable(PoolSwim Saved, PoolSwim Current) : PoolSwimReading
    {
        /// <summary>
        /// Edits count as unsaved whenever Current differs from Saved under PoolSwim's equality.
        /// </summary>
        public bool HasUnsavedEdits => !Current.Equals(Saved);
    }
}
