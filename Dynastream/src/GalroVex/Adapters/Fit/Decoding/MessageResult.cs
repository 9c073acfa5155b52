namespace GalroVex.Adapters.Fit.Decoding;

/// <summary>
/// What one call to decode a message found at a position, and where decoding goes on from.
/// </summary>
internal abstract record MessageResult
{
    /// <summary>
    /// The message was decoded. <see cref="Position"/> is where the next one begins.
    /// </summary>
    public sealed record Next(int Position) : MessageResult;

    /// <summary>
    /// The bytes at the position hold no message that can be kept: a garbage definition,
    /// a data message without a definition, or a message that was dropped.
    /// </summary>
    public sealed record Undecodable : MessageResult;

    /// <summary>
    /// The message runs past the end of the stream.
    /// </summary>
    public sealed record EndOfStream : MessageResult;
}
