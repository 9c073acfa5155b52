/*
 * Decides whether a FileId message found more than 1024 bytes past the data start begins a real
 * run of messages. Lookahead walks up to 16 messages with a cloned definition table. Any FileId
 * data message after other data rejects the run. A null read or reaching the end of the stream
 * accepts it, and a FitException rejects it.
 */
using System;
using Dynastream.Fit;

namespace GalroVex.Adapters.Fit.Decoding.Recoveries;

internal static class MidFileFileIdCheck {

    public const int MaxDistance = 1024;
    public const int MessagesToCheck = 16;

    /// <summary>
    /// Example: with a data start of 14 and a FileId at 1100, 1086 &gt; 1024, so it counts as
    /// mid-file.
    /// </summary>
    public static bool IsMidFile(Mesg mesg, long dataStart) =>
        mesg.Num == MesgNum.FileId && mesg.SourceIndex - dataStart > MaxDistance;

    public static bool IsFollowedByMessages(
        ReadOnlySpan<byte> bytes,
        int position,
        long end,
        MesgDefinition?[] definitions,
        DeveloperDataLookup lookup
    ) {
        var lookaheadDefinitions = (MesgDefinition?[])definitions.Clone();
        var seenData = false;
        var pos = position;
        try {
            for (var i = 0; i < MessagesToCheck && pos < end; i++) {
                var header = new MessageHeader(bytes[pos]);
                if (header.IsDefinition) {
                    switch (DefinitionReader.Read(bytes, pos)) {
                        case Definition.EndOfStream:
                            return true;
                        case Definition.Valid valid:
                            var newDefinition = DefinitionReader.Create(bytes, pos, valid.Length, lookup);
                            lookaheadDefinitions[newDefinition.LocalMesgNum] = newDefinition;
                            pos += valid.Length;
                            continue;
                        default:
                            return false;
                    }
                }

                if (lookaheadDefinitions[header.LocalMesgNum] is not { } definition || definition.GlobalMesgNum == MesgNum.FileId && seenData) {
                    return false;
                }
                if (DataMessageReader.Read(bytes, pos, header.LocalMesgNum, definition) is null) {
                    return true;
                }
                // Once any non-FileId data message is seen, a later FileId message ends the check
                // with false.
                seenData |= definition.GlobalMesgNum != MesgNum.FileId;
                pos += definition.GetMesgSize();
            }
            return true;
        }
        catch (FitException) {
            return false;
        }
    }
}
