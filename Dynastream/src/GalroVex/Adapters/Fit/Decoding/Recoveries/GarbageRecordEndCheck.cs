/*
 * Decides whether bytes at a position begin a genuine non-Record data message. The message must
 * have a normal data header and a known local definition. Its timestamp must be within 3600 s of
 * the last seen timestamp, and up to four following messages must also look plausible. Lookahead
 * uses a cloned definition table, so definitions met while checking never reach the caller's
 * table. A FitException raised anywhere in the check yields false.
 */
using System;
using Dynastream.Fit;
using GalroVex.Model.Workouts;
using GlobalMesgNum = GalroVex.Adapters.Fit.Extensions.GlobalMesgNum;

namespace GalroVex.Adapters.Fit.Decoding.Recoveries;

internal static class GarbageRecordEndCheck {

    public const uint MaxSecondsFromLastTimestamp = 3600;

    public const int MessagesToCheck = 4;

    public static bool IsFollowedByMessage(
        ReadOnlySpan<byte> bytes,
        int position,
        long end,
        MesgDefinition?[] definitions,
        DeveloperDataLookup lookup,
        uint lastTimestamp
    ) {
        if (position >= end) {
            return false;
        }

        var header = new MessageHeader(bytes[position]);
        // Definitions, compressed headers, unknown local numbers and Record messages are all
        // rejected here.
        if (header.IsDefinition || header.IsCompressed || definitions[header.LocalMesgNum] is not { } definition || definition.GlobalMesgNum == (ushort) GlobalMesgNum.Record) {
            return false;
        }

        try {
            if (
                DataMessageReader.Read(bytes, position, header.LocalMesgNum, definition) is { } mesg &&
                GetTimestamp(mesg) is { } timestamp &&
                IsNear(timestamp, lastTimestamp)
            ) {
                return AreFollowedByPlausibleMessages(bytes, position + definition.GetMesgSize(), end, definitions, lookup);
            }
        }
        catch (FitException) {
            return false;
        }
        return false;
    }

    private static bool AreFollowedByPlausibleMessages(
        ReadOnlySpan<byte> bytes,
        int position,
        long end,
        MesgDefinition?[] definitions,
        DeveloperDataLookup lookup
    ) {
        var lookaheadDefinitions = (MesgDefinition?[])definitions.Clone();
        // A definition uses up one of the four checks just as a data message does, since continue
        // still increments i.
        for (int pos = position, i = 0; i < MessagesToCheck && pos < end; i++) {
            var header = new MessageHeader(bytes[pos]);
            if (header.IsDefinition) {
                switch (DefinitionReader.Read(bytes, pos)) {
                    case Definition.EndOfStream:
                        // Running out of input during the lookahead counts as plausible, as does a
                        // data message that reads as null.
                        return true;
                    case Definition.Valid definition:
                        var newDefinition = DefinitionReader.Create(bytes, pos, definition.Length, lookup);
                        lookaheadDefinitions[newDefinition.LocalMesgNum] = newDefinition;
                        pos += definition.Length;
                        continue;
                    default:
                        return false;
                }
            }
            if (lookaheadDefinitions[header.LocalMesgNum] is not { } def) {
                return false;
            }
            if (DataMessageReader.Read(bytes, pos, header.LocalMesgNum, def) is not { } mesg) {
                return true;
            }
            // Only normal headers are timestamp-checked; compressed headers carry an offset and
            // are skipped.
            if (!header.IsCompressed && GetTimestamp(mesg) is { } timestamp && !RecordCorruptionDetector.IsAbsoluteTimestamp(timestamp)) {
                return false;
            }
            pos += def.GetMesgSize();
        }
        return true;
    }

    private static uint? GetTimestamp(Mesg mesg) =>
        mesg.GetField(253) is { Count: > 0 } field
            ? Convert.ToUInt32(field.GetValue())
            : null;

    /// <summary>
    /// The cast to long keeps the subtraction signed. Example: 1000 and 5000 give |−4000| = 4000,
    /// which is over 3600 and so false; in uint arithmetic it would wrap around instead.
    /// </summary>
    private static bool IsNear(uint timestamp, uint lastTimestamp) =>
        Math.Abs(timestamp - (long)lastTimestamp) <= MaxSecondsFromLastTimestamp;
}
