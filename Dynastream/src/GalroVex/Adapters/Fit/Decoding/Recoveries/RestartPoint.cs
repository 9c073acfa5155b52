/*
 * Remembers the header byte and timestamp of the last Record message so that later Record headers
 * can be recognized.
 */
using System;
using Dynastream.Fit;
using GalroVex.Adapters.Fit.Extensions;
using GlobalMesgNum = GalroVex.Adapters.Fit.Extensions.GlobalMesgNum;

namespace GalroVex.Adapters.Fit.Decoding.Recoveries;

internal readonly record struct RestartPoint(byte Header, uint Timestamp) {

    private const byte CompressedHeaderWithoutTime = 0b111_00000;

    public bool Matches(byte header) {
        var isCompressed = new MessageHeader(Header).IsCompressed;
        // Compressed headers compare only the top three bits, ignoring the time offset. Example:
        // 0xA3 and 0xBF both mask to 0xA0 and so match.
        return isCompressed
            ? (header & CompressedHeaderWithoutTime) == (Header & CompressedHeaderWithoutTime)
            : header == Header;
    }

    public static RestartPoint? Advance(RestartPoint? last, Mesg mesg, byte header) {
        if (mesg.Num != (ushort) GlobalMesgNum.Record || header == 0) {
            return last;
        }

        return new RestartPoint(
            header,
            Convert.ToUInt32(
                mesg.GetField(253)?.GetValue() ?? last?.Timestamp ?? 0
            )
        );
    }
}
