/*
 * Decodes a FIT record header byte. When bit 7 is set the header is compressed, with the local
 * number in bits 5–6. Otherwise bit 6 marks a definition and bits 0–3 hold the local number.
 */
namespace GalroVex.Adapters.Fit.Decoding;

internal readonly record struct MessageHeader(byte Value) {

    public bool IsCompressed => (Value & 0b1000_0000) == 0b1000_0000;

    public bool IsDefinition =>
        !IsCompressed &&
        (Value & 0b0100_0000) == 0b0100_0000;

    public bool HasDevData => (Value & 0b0010_0000) == 0b0010_0000;

    public byte LocalMesgNum =>
        IsCompressed
            ? (byte) ((Value & 0b0110_0000) >> 5)
            : (byte) (Value & 0b0000_1111);

    public int TimeOffset => Value & 0b0001_1111;
}
