namespace GalroVex.Adapters.Fit.Decoding;

/// <summary>
/// Where the data of a FIT file ends: at the end declared in its header, or at the end of
/// the stream itself when the header declares a longer data section than the stream holds.
/// </summary>
internal abstract record DataEnd(long Position)
{
    /// <summary>
    /// The data section runs as far as the header declares it.
    /// </summary>
    public sealed record Declared(long Position) : DataEnd(Position);

    /// <summary>
    /// The header declares a longer data section than the stream holds. The end of the
    /// stream stands in for it.
    /// </summary>
    public sealed record StreamEnd(long Position) : DataEnd(Position);
}
