#nullable enable
namespace GalroVex.Model;

public static class FitBytes
{
    /// <summary>
    /// True if header looks like a .FIT file, even if a length or CRC mismatches.
    /// </summary>
    public static bool LooksLikeFit(byte[]? bytes)
    {
        if (bytes is null || bytes.Length < 12)
        {
            return false;
        }

        // The first byte is the header size; only 12 and 14 are accepted.
        var headerLength = bytes[0];
        if (headerLength is not 12 and not 14)
        {
            return false;
        }

        // Bytes 8 to 11 must hold the ".FIT" tag.
        return bytes[8] == (byte)'.'
            && bytes[9] == (byte)'F'
            && bytes[10] == (byte)'I'
            && bytes[11] == (byte)'T';
    }
}
