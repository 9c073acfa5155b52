/*
 * Extracts activity files from a zip held in memory. UnzipActivityFiles opens the bytes as a
 * read-only archive, and GetFiles goes through each entry. It skips "._" metadata entries, gunzips
 * entries where needed and keeps those that pass IsActivityFile. Errors are logged rather than
 * thrown.
 */
namespace GalroVex.Model;

using System.IO.Compression;

public static class Zip
{
    // The first four bytes of every .zip local-file header.
    private static readonly byte[] LocalFileHeader = [0x50, 0x4B, 0x03, 0x04];

    private const string MacMetadataPrefix = "._";

    /// <summary>
    /// Input shorter than four bytes returns false.
    /// </summary>
    public static bool IsZip(byte[] bytes) => bytes.AsSpan().StartsWith(LocalFileHeader);

    public static List<FileVersion> UnzipActivityFiles(FileVersion file)
    {
        try
        {
            using var ms = new MemoryStream(file.Bytes);
            using var archive = new ZipArchive(ms, ZipArchiveMode.Read);
            return archive.GetFiles();
        }
        catch (InvalidDataException ex)
        {
            // A corrupt or non-zip archive gives an empty list.
            Log.Error(ex);
            return [];
        }
    }

    private static List<FileVersion> GetFiles(this ZipArchive archive)
    {
        List<FileVersion> files = [];
        // If an entry fails partway through, the files already collected are still returned.
        try
        {
            foreach (var entry in archive.Entries)
            {
                // Skip MacOS metadata.
                if (entry.Name.StartsWith(MacMetadataPrefix))
                {
                    continue;
                }

                var f = Gzip.DecompressIfGzip(new FileVersion(entry.Name, entry.ExtractFile()));

                if (IsActivityFile(f))
                {
                    files.Add(f);
                }
            }
        }
        catch (Exception ex)
        {
            Log.Error(ex);
        }

        return files;
    }

    /// <summary>
    /// The extension check ignores case, so ".FIT" also counts; any other name must be recognised
    /// by its content.
    /// </summary>
    private static bool IsActivityFile(FileVersion file) => file.Name.EndsWith(".fit", StringComparison.OrdinalIgnoreCase) || FileFormat.Detect(file.Bytes) is not null;

    private static byte[] ExtractFile(this ZipArchiveEntry entry)
    {
        using Stream stream = entry.Open();
        // Each entry is read fully into memory.
        using var ms = new MemoryStream();
        stream.CopyTo(ms);
        return ms.ToArray();
    }
}
