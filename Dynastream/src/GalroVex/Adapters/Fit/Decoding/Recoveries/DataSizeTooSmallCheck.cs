/*
 * Decides whether real data, rather than another file header, follows a declared data end and its
 * CRC. The next header is recognized by ".FIT" 8 bytes past the CRC, and a tail too short for that
 * counts as data.
 */
using System;

namespace GalroVex.Adapters.Fit.Decoding.Recoveries;

internal static class DataSizeTooSmallCheck {

    private const int SignatureOffset = 0x8;

    public static bool HasDataAfter(ReadOnlySpan<byte> bytes, long dataEnd) {
        var crcEnd = dataEnd + FitDecoder.CrcSize;
        if (crcEnd >= bytes.Length) {
            return false;
        }
        var signatureStart = crcEnd + SignatureOffset;
        if (signatureStart + 4 > bytes.Length) {
            return true;
        }
        return !bytes.Slice((int) signatureStart, 4).SequenceEqual(".FIT"u8);
    }
}
