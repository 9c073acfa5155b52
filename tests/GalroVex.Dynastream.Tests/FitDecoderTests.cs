using Dynastream.Fit;
using GalroVex.Adapters.Fit.Decoding;
using GalroVex.Adapters.Fit.Extensions;
using GalroVex.Model;
using static GalroVex.Dynastream.Tests.FitBytes;
using FitDateTime = Dynastream.Fit.DateTime;

namespace GalroVex.Dynastream.Tests;

public class FitDecoderTests
{
    [Fact]
    public void Encoded_and_hand_built_files_laid_end_to_end_decode_field_by_field()
    {
        var developerDataId = new DeveloperDataIdMesg();
        developerDataId.SetDeveloperDataIndex(0);
        // The description gives developer index 0, field number 0 (field 1) and base type 0x84,
        // uint16, which matches the ushort power values.
        var description = new FieldDescriptionMesg(new Mesg("FieldDescription", MesgNum.FieldDescription));
        description.SetDeveloperDataIndex(0);
        description.SetFieldValue(1, (byte)0);
        description.SetFieldValue(2, (byte)0x84);
        var written = new List<Mesg> { developerDataId, description };
        // Each record's values differ, so a field taken from the wrong record would fail the
        // comparison.
        for (var i = 0; i < 3; i++)
        {
            var record = new RecordMesg();
            record.SetTimestamp(new FitDateTime(T + (uint)i));
            record.SetPositionLat(500_000_000 + i);
            record.SetPositionLong(-100_000_000 - i);
            record.SetAltitude(123.4f + i);
            record.SetHeartRate((byte)(120 + i));
            var power = new DeveloperField(description, developerDataId);
            power.SetValue((ushort)(250 + i));
            record.SetDeveloperField(power);
            written.Add(record);
        }
        var stream = new MemoryStream();
        var encode = new Encode(stream, ProtocolVersion.V20);
        foreach (var mesg in written)
        {
            // A definition goes before every message, so each record is decoded through its own
            // definition.
            encode.Write(new MesgDefinition(mesg));
            encode.Write(mesg);
        }
        encode.Close();
        // The second file: a big-endian record, then a compressed-timestamp record (local 1).
        var handBuilt = new FitBytes()
            .Define(0, MesgNum.Record, [Timestamp, (0, 4, 0x85), (2, 2, 0x84)], bigEndian: true)
            .Data(0, true, T + 10, 500_000_010, (ushort)3117)
            .Define(1, MesgNum.Record, [HeartRate], bigEndian: true)
            .Data((byte)(0xA0 | ((T + 12) & 0x1F)), (byte)130)
            .ToArray();

        // Two files laid end to end must each be read, and each raises FitFileRead.
        var decoder = new FitDecoder([.. stream.ToArray(), .. handBuilt]);
        var decoded = new List<Mesg>();
        decoder.MesgEvent += (_, e) => decoded.Add(e.mesg);
        var filesRead = 0;
        decoder.FitFileRead += () => filesRead++;

        Assert.Equal(DecodeResult.OkEndOfFile, decoder.ReadAll());
        Assert.Empty(decoder.Recoveries);
        Assert.Equal(2, filesRead);
        Assert.Equal(written.Count + 2, decoded.Count);
        // Zip stops at the encoded messages; the two hand-built records are checked separately
        // below.
        foreach (var (expected, actual) in written.Zip(decoded))
        {
            Assert.Equal(expected.Num, actual.Num);
            foreach (var field in expected.Fields)
                Assert.Equal(field.GetValue(), actual.GetField(field.Num).GetValue());
            Assert.Equal(expected.DeveloperFields.Values.Select(f => (f.Num, f.GetValue())), actual.DeveloperFields.Values.Select(f => (f.Num, f.GetValue())));
        }
        // decoded[3] is the record with i = 1: 123.4 + 1. The tolerance covers the scaled altitude
        // storage.
        Assert.Equal(124.4f, new RecordMesg(decoded[3]).GetAltitude()!.Value, 0.01f);
        var bigEndian = new RecordMesg(decoded[^2]);
        Assert.Equal((T + 10, 500_000_010), (bigEndian.GetTimestamp().GetTimeStamp(), bigEndian.GetPositionLat()));
        Assert.Equal(123.4f, bigEndian.GetAltitude()!.Value, 0.01f);
        var compressed = new RecordMesg(decoded[^1]);
        Assert.Equal((T + 12, (byte?)130), (compressed.GetTimestamp().GetTimeStamp(), compressed.GetHeartRate()));
    }

    [Theory]
    [InlineData("crc", DecodeResult.ErrCrc, nameof(Recovery.CrcMismatch))]
    [InlineData("signature", DecodeResult.ErrFitException, null)]
    [InlineData("version", DecodeResult.ErrFitException, null)]
    [InlineData("header cut", DecodeResult.ErrEndOfStream, null)]
    [InlineData("message cut", DecodeResult.ErrEndOfStream, nameof(Recovery.EndedInsideMessage))]
    public void Header_and_crc_faults_are_reported(string fault, DecodeResult expected, string? recovery)
    {
        var fit = new FitBytes().Define(0, MesgNum.Record, [Timestamp, HeartRate]).Data(0, T, (byte)90);
        // 0x30 as the protocol version byte makes the decode throw.
        var bytes = fit.ToArray(protocolVersion: fault == "version" ? (byte)0x30 : (byte)0x20);
        switch (fault)
        {
            // Flips the last byte of the file CRC.
            case "crc": bytes[^1] ^= 0xFF; break;
            case "signature": bytes[8] = (byte)'X'; break;
            // Ten bytes end inside the ".FIT" signature at bytes 8 to 11.
            case "header cut": bytes = bytes[..10]; break;
            // Drops the file CRC and the last two bytes of the 6-byte data message, so the decoder
            // ends inside it.
            case "message cut": bytes = bytes[..^4]; break;
        }
        var decoder = new FitDecoder(bytes);

        // IsFIT looks at the header only, so a bad CRC, a bad version or a cut message still pass.
        Assert.Equal(fault is not ("signature" or "header cut"), FitDecoder.IsFIT(bytes));
        Assert.Equal(expected, decoder.Read(-1));
        Assert.Equal(recovery, decoder.Recoveries.SingleOrDefault()?.GetType().Name);
    }
}
