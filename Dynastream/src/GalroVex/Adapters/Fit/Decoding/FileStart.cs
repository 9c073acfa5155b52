namespace GalroVex.Adapters.Fit.Decoding;

/// <summary>
/// The outcome of opening a file in the stream: a decoder for its messages, or the reason it could
/// not be opened.
/// </summary>
internal abstract record FileStart
{
    /// <summary>
    /// The file opened, and its messages are available.
    /// </summary>
    public sealed record Started(FileDecoder File) : FileStart;

    /// <summary>
    /// The file could not be opened. Why is in <paramref name="Result"/>.
    /// </summary>
    public sealed record Failed(GalroVex.Adapters.Fit.Extensions.DecodeResult Result) : FileStart;
}
