/*
 * Looks inside one message's bytes for a normal header that matches the restart point and begins a
 * Record data message.
 */
using System;
using Dynastream.Fit;
using GalroVex.Adapters.Fit.Extensions;
using GlobalMesgNum = GalroVex.Adapters.Fit.Extensions.GlobalMesgNum;

namespace GalroVex.Adapters.Fit.Decoding.Recoveries;

internal static class SwallowedRecordCheck {

    public const uint MaxTimestampDistance = GarbageRecordEndCheck.MaxSecondsFromLastTimestamp;

    public static bool IsIn(ReadOnlySpan<byte> bytes, int start, int size, MesgDefinition?[] definitions, RestartPoint restart) {
        // Starts at start + 1 because start is the message's own header.
        for (var restartPos = start + 1; restartPos < start + size; restartPos++) {
            var header = new MessageHeader(bytes[restartPos]);
            if (header.IsCompressed || !restart.Matches(header.Value)) {
                continue;
            }
            // A match also requires the Record's timestamp to be within 3600 s of the restart
            // timestamp.
            if (
                definitions[header.LocalMesgNum] is { GlobalMesgNum: (ushort) GlobalMesgNum.Record } definition &&
                DataMessageReader.Read(bytes, restartPos, header.LocalMesgNum, definition) is { } mesg &&
                mesg.GetField(253) is { Count: > 0 } timestamp &&
                Math.Abs((long) Convert.ToUInt32(timestamp.GetValue()) - restart.Timestamp) <= MaxTimestampDistance
            ) {
                return true;
            }
        }
        return false;
    }
}
