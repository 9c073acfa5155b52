namespace GalroVex.Model;

using System.IO.Compression;

/// <summary>Decompresses gzip files, tolerating a damaged tail.</summary>
public static class Gzip
{
    /// <summary>The gzip magic number, 0x1F 0x8B.</summary>
    private static readonly byte[] MagicNumber = [0x1F, 0x8B];
    /// <summary>
    /// Only the final suffix is stripped, matched without regard to case, so "ride.FIT.GZ" becomes
    /// "ride.FIT".
    /// </summary>
    private const string Suffix = ".gz";
    private const int CopyBufferBytes = 0x14000;

    /// <summary>Decompresses a gzip file, or returns it unchanged.</summary>
    public static FileVersion DecompressIfGzip(FileVersion file) =>
        !IsGzip(file.Bytes) ? file : new(RemoveSuffix(file.Name), DecompressUntilDamaged(file.Bytes));

    /// <summary>Indicates whether bytes hold a gzip file.</summary>
    public static bool IsGzip(byte[] bytes)
    {
        // Only the two magic bytes are checked; an input shorter than two bytes is never gzip and
        // passes through unchanged.
        return bytes.AsSpan().StartsWith(MagicNumber);
    }

    /// <summary>Removes the gzip suffix from a name.</summary>
    private static string RemoveSuffix(string name) =>
        name.EndsWith(Suffix, StringComparison.OrdinalIgnoreCase) ? name[..^Suffix.Length] : name;

    /// <summary>Decompresses bytes, stopping at a damaged tail.</summary>
    private static byte[] DecompressUntilDamaged(byte[] bytes)
    {
        using var input = new MemoryStream(bytes);
        using var gzip = new GZipStream(input, CompressionMode.Decompress);
        using var output = new MemoryStream();
        var buffer = new byte[CopyBufferBytes];

        // Anything decompressed before the damage is kept, so a truncated upload still yields its
        // readable front part.
        try
        {
            int read;

            while ((read = gzip.Read(buffer)) > 0)
            {
                output.Write(buffer, 0, read);
            }

        }
        catch (Exception e) when (e is InvalidDataException or EndOfStreamException)
        {
            // Only damaged-data errors are swallowed; any other failure still propagates to the
            // caller.
            Log.Warn($"Gzip stream is damaged after {output.Length} bytes: {e.Message}");
        }

        return output.ToArray();
    }

}
