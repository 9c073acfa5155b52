using Dynastream.Fit;
using GalroVex.Model;
using static GalroVex.Dynastream.Tests.FitBytes;

namespace GalroVex.Dynastream.Tests;

public class RecoveryTests
{
    private static readonly (byte, byte, byte) StartTime = (2, 4, 0x86);

    /// <summary>
    /// Each garbage definition is a 0x40 header, reserved byte, architecture, global 20
    /// little-endian, field count and fields; one part is wrong in each case.
    /// </summary>
    [Theory]
    [InlineData(new byte[] { 0x40, 5, 0, 20, 0, 1, 253, 4, 0x86 }, "reserved byte 5")]
    [InlineData(new byte[] { 0x40, 0, 2, 20, 0, 1, 253, 4, 0x86 }, "unsupported architecture 2")]
    [InlineData(new byte[] { 0x40, 0, 0, 20, 0, 1, 253, 0x27, 0x86 }, "impossible field size")]
    [InlineData(new byte[] { 0x40, 0, 0, 20, 0, 1, 3, 1, 0x1F }, "invalid base type")]
    [InlineData(new byte[] { 0x60, 0, 0, 20, 0, 1, 3, 1, 0x02, 1, 0, 0x81, 0 }, "impossible developer field size")]
    [InlineData(new byte[] { 0x40, 0, 0, 20, 0, 0 }, "no fields")]
    public void A_garbage_definition_is_dropped_and_decoding_resumes_at_the_next_definition(byte[] garbage, string reason)
    {
        var bytes = new FitBytes().Raw(garbage)
            .Define(0, MesgNum.Record, [Timestamp, HeartRate]).Data(0, T, (byte)90)
            .ToArray();

        var (decoder, messages) = Decode(bytes);

        // The drop is reported at the first message byte. Exactly the garbage bytes are skipped,
        // so decoding resumes at the real definition.
        Assert.Equal<Recovery>([new Recovery.GarbageDefinitionDropped(HeaderSize, reason), new Recovery.CorruptBytesSkipped(HeaderSize, garbage.Length)],
            decoder.Recoveries);
        Assert.Equal<uint?>([T], messages.Select(m => TimestampOf(m)));
    }

    [Theory]
    [InlineData(nameof(Recovery.DataSizeTooSmall))]
    [InlineData(nameof(Recovery.GarbageRecordDropped))]
    [InlineData(nameof(Recovery.TimestampsReplaced))]
    [InlineData(nameof(Recovery.MidFileFileIdDropped))]
    [InlineData(nameof(Recovery.SwallowedRecordMessageDropped))]
    [InlineData(nameof(Recovery.DeveloperDataIdAdded))]
    public void Each_check_finds_the_fault_it_names(string fault)
    {
        var fit = new FitBytes().Define(1, MesgNum.Record, [Timestamp, HeartRate]).Data(1, T, (byte)90);
        uint? declared = null;
        Recovery[] expected;
        (ushort, uint?)[] kept;
        switch (fault)
        {
            case nameof(Recovery.DataSizeTooSmall):
                // The header declares only the first record; a second one follows its "CRC".
                declared = (uint)fit.DataSize;
                fit.Data(1, T + 1, (byte)91);
                expected = [new Recovery.DataSizeTooSmall(6)];
                kept = [(MesgNum.Record, T), (MesgNum.Record, T + 1)];
                break;
            case nameof(Recovery.GarbageRecordDropped):
                // A record beyond the last valid time, followed by an event close to the last record.
                fit.Define(2, MesgNum.Event, [Timestamp]);
                // Next is read before the bad record is appended, so it is that record's offset.
                expected = [new Recovery.GarbageRecordDropped(fit.Next)];
                fit.Data(1, 0xF000_0000u, (byte)90).Data(2, T + 1).Data(1, T + 2, (byte)92);
                kept = [(MesgNum.Record, T), (MesgNum.Event, T + 1), (MesgNum.Record, T + 2)];
                break;
            case nameof(Recovery.TimestampsReplaced):
                // A lap whose timestamp and start time keep only their low 16 bits.
                fit.Define(2, MesgNum.Lap, [Timestamp, StartTime]).Data(2, 0xFFFF_0000u | ((T + 5) & 0xFFFF), 0xFFFF_0000u | (T & 0xFFFF));
                expected = [new Recovery.TimestampsReplaced(2)];
                kept = [(MesgNum.Record, T), (MesgNum.Lap, T + 5)];
                break;
            case nameof(Recovery.MidFileFileIdDropped):
                fit = new FitBytes().Define(0, MesgNum.FileId, [(0, 1, 0x00)]).Data(0, (byte)4)
                    .Define(1, MesgNum.Record, [Timestamp, HeartRate]);
                // The second FileId comes after 200 records; the first FileId, at the start, is
                // kept.
                for (var i = 0u; i < 200; i++)
                    fit.Data(1, T + i, (byte)90);
                expected = [new Recovery.MidFileFileIdDropped(fit.Next)];
                fit.Data(0, (byte)4).Data(1, T + 200, (byte)90);
                kept = [(MesgNum.FileId, null), .. Enumerable.Range(0, 201).Select(i => (MesgNum.Record, (uint?)(T + (uint)i)))];
                break;
            case nameof(Recovery.SwallowedRecordMessageDropped):
                // After a skipped byte, an event longer than its bytes holds the next record (header 1).
                var skipped = fit.Next;
                // 0x0F is a stray byte. The event's fields take 4 + 4 + 2 = 10 bytes after its
                // header.
                fit.Raw(0x0F).Define(2, MesgNum.Event, [Timestamp, (3, 4, 0x86), (2, 2, 0x84)]);
                var eventStart = fit.Next;
                // The event holds T + 3, then a whole 6-byte record (header 1, T + 1, 91), filling
                // its 10 bytes. [HeaderSize..^2] strips the file header and CRC.
                fit.Data(2, T + 3, new FitBytes().Data(1, T + 1, (byte)91).ToArray()[HeaderSize..^2]).Data(1, T + 4, (byte)92);
                // Dropping the event skips its header and time (5 bytes), and the record inside it
                // is then read.
                expected = [new Recovery.CorruptBytesSkipped(skipped, 1), new Recovery.SwallowedRecordMessageDropped(eventStart), new Recovery.CorruptBytesSkipped(eventStart, 5)];
                kept = [(MesgNum.Record, T), (MesgNum.Record, T + 1), (MesgNum.Record, T + 4)];
                break;
            default:
                // A field description for developer index 0, which no developer_data_id defines.
                fit.Define(2, MesgNum.FieldDescription, [(0, 1, 0x02), (1, 1, 0x02), (2, 1, 0x02)]).Data(2, (byte)0, (byte)0, (byte)2)
                    .Define(3, MesgNum.Record, [Timestamp], [(0, 1, 0)]).Data(3, T + 1, (byte)42);
                expected = [new Recovery.DeveloperDataIdAdded()];
                // The added DeveloperDataId is raised before the field description that needed it.
                kept = [(MesgNum.Record, T), (MesgNum.DeveloperDataId, null), (MesgNum.FieldDescription, null), (MesgNum.Record, T + 1)];
                break;
        }

        var (decoder, messages) = Decode(fit.ToArray(declared));

        Assert.Equal(expected, decoder.Recoveries);
        Assert.Equal(kept, messages.Select(m => (m.Num, TimestampOf(m))));
        if (fault == nameof(Recovery.TimestampsReplaced))
            Assert.Equal(T, Convert.ToUInt32(messages[1].GetFieldValue(2)));
        if (fault == nameof(Recovery.DeveloperDataIdAdded))
            Assert.Equal((byte)42, Convert.ToByte(Assert.Single(messages[3].DeveloperFields.Values).GetValue()));
    }
}
