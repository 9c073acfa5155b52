namespace GalroVex.Adapters.Fit.Decoding;

/// <summary>
/// Raised by FitDecoder when it has finished the data of one FIT file in the stream.
/// </summary>
public delegate void FitFileReadEventHandler();
