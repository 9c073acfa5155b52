namespace GalroVex.Adapters.Fit.Extensions;

/// <summary>
/// The outcome of one FitDecoder.Read or ReadAll call.
/// </summary>
public enum DecodeResult
{
    OkReadSomeMessages,
    OkEndOfFile,
    ErrCrc,
    ErrEndOfStream,
    ErrFitException,
}
