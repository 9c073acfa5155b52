using System.Buffers.Binary;
using Dynastream.Fit;
using GalroVex.Adapters.Fit.Decoding;

namespace GalroVex.Dynastream.Tests;

/// <summary>
/// Builds the bytes of one FIT file by hand: definitions in either byte order, data messages,
/// damage of any kind; the header and file CRC are written around them.
/// </summary>
internal sealed class FitBytes
{
    /// <summary>
    /// Base timestamp for built records. Its low five bits are zero, so compressed time offsets
    /// from T + n never roll over for small n.
    /// </summary>
    public const uint T = 1_000_000_000;
    public const int HeaderSize = 14;
    /// <summary>
    /// Field definitions are (field number, size in bytes, base type). In FIT, 253 is the timestamp
    /// field and 0x86 is the uint32 base type.
    /// </summary>
    public static readonly (byte, byte, byte) Timestamp = (253, 4, 0x86);
    public static readonly (byte, byte, byte) HeartRate = (3, 1, 0x02);

    private readonly List<byte> data_ = [];

    /// <summary>Position in the file of the next message.</summary>
    public int Next => HeaderSize + data_.Count;

    /// <summary>
    /// Counts only the message bytes, without header or CRC. This is the value the header declares
    /// by default.
    /// </summary>
    public int DataSize => data_.Count;

    public FitBytes Define(byte local, ushort global, (byte Num, byte Size, byte Type)[] fields,
        (byte Num, byte Size, byte Index)[]? developerFields = null, bool bigEndian = false)
    {
        // Definition header: 0x40 marks a definition, 0x20 announces developer fields, and the low
        // bits hold the local type. A reserved byte and the architecture byte (1 for big-endian)
        // follow.
        data_.AddRange([(byte)(0x40 | (developerFields is null ? 0 : 0x20) | local), 0, (byte)(bigEndian ? 1 : 0)]);
        // The global message number follows the byte order the definition declares.
        data_.AddRange(bigEndian ? [(byte)(global >> 8), (byte)global] : [(byte)global, (byte)(global >> 8)]);
        data_.Add((byte)fields.Length);
        foreach (var (num, size, type) in fields)
            data_.AddRange([num, size, type]);
        if (developerFields is not null)
        {
            // The developer field count is written only when the header's 0x20 flag is set, so the
            // two always agree.
            data_.Add((byte)developerFields.Length);
            foreach (var (num, size, index) in developerFields)
                data_.AddRange([num, size, index]);
        }
        return this;
    }

    /// <summary>A data message: its header byte, then each value (byte, ushort, uint, int or raw bytes).</summary>
    public FitBytes Data(byte header, params object[] values) => Data(header, false, values);

    public FitBytes Data(byte header, bool bigEndian, params object[] values)
    {
        data_.Add(header);
        foreach (var value in values)
        {
            byte[] bytes = value switch
            {
                byte b => [b],
                ushort u => BitConverter.GetBytes(u),
                uint u => BitConverter.GetBytes(u),
                int i => BitConverter.GetBytes(i),
                byte[] raw => (byte[])raw.Clone(),
                _ => throw new ArgumentException($"no FIT bytes for {value.GetType()}"),
            };
            // Raw byte arrays keep their order; only numbers are reversed to match a big-endian
            // definition.
            if (bigEndian && value is not byte[])
                Array.Reverse(bytes);
            data_.AddRange(bytes);
        }
        return this;
    }

    public FitBytes Raw(params byte[] bytes)
    {
        data_.AddRange(bytes);
        return this;
    }

    /// <summary>
    /// declaredDataSize lets a test make the header's data size disagree with the bytes that
    /// follow.
    /// </summary>
    public byte[] ToArray(uint? declaredDataSize = null, byte protocolVersion = 0x20)
    {
        // Header, messages, then the two-byte file CRC.
        var file = new byte[HeaderSize + data_.Count + 2];
        file[0] = HeaderSize;
        file[1] = protocolVersion;
        BinaryPrimitives.WriteUInt16LittleEndian(file.AsSpan(2), 21205);
        BinaryPrimitives.WriteUInt32LittleEndian(file.AsSpan(4), declaredDataSize ?? (uint)data_.Count);
        ".FIT"u8.CopyTo(file.AsSpan(8));
        // The header CRC covers bytes 0 to 11 only, so it can be written before the messages are
        // copied in.
        BinaryPrimitives.WriteUInt16LittleEndian(file.AsSpan(12), CRC.Calc16(file, 12));
        data_.CopyTo(file, HeaderSize);
        // This must come last: the file CRC covers everything before it, including the header CRC.
        BinaryPrimitives.WriteUInt16LittleEndian(file.AsSpan(file.Length - 2), CRC.Calc16(file, file.Length - 2));
        return file;
    }

    /// <summary>Decodes everything through FitDecoder, collecting the messages it raises.</summary>
    public static (FitDecoder Decoder, List<Mesg> Messages) Decode(byte[] bytes)
    {
        var decoder = new FitDecoder(bytes);
        var messages = new List<Mesg>();
        decoder.MesgEvent += (_, e) => messages.Add(e.mesg);
        decoder.ReadAll();
        return (decoder, messages);
    }

    /// <summary>
    /// Null when a message has no field 253, such as a FileId. Convert accepts whichever numeric
    /// type the field holds.
    /// </summary>
    public static uint? TimestampOf(Mesg mesg) =>
        mesg.GetFieldValue(253) is { } value ? Convert.ToUInt32(value) : null;
}
