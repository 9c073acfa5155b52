namespace GalroVex.Adapters.Fit.Extensions;

/// <summary>
/// Global message numbers of the messages the decoder treats specially, as a typed enum (the FIT
/// profile's mesg_num values).
/// </summary>
public enum GlobalMesgNum : ushort
{
    Session = 18,
    Lap = 19,
    Record = 20,
}
