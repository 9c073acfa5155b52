/*
 * Holds one named activity-file payload with a reactive summary that starts as NotRead, and loads
 * it from an Avalonia storage file. Unpack expands a payload by passing it through
 * Gzip.DecompressIfGzip and then, when Zip.IsZip accepts the bytes, through
 * Zip.UnzipActivityFiles.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.IO.Compression;
using System.Linq;
using Avalonia.Platform.Storage;
using ReactiveUI;
using ReactiveUI.SourceGenerators;

namespace GalroVex.Model;

public abstract record FileSummary
{
    /// <summary>
    /// The private constructor limits the summary to the nested NotRead and Read cases.
    /// </summary>
    private FileSummary()
    {
    }

    public sealed record NotRead : FileSummary;

    public sealed record Read(
        FitSport? Sport,
        double? Meters,
        double? Seconds,
        FitSubSport? SubSport,
        FileFormat Format,
        bool HasTimestamps = true) : FileSummary
    {
        /// <summary>
        /// Every field is null except HasTimestamps, which keeps its default of true.
        /// </summary>
        public static readonly Read Empty = new(null, null, null, null, null!);
    }
}



public partial class FileVersion : ReactiveObject
{
    public string? Id { get; set; } = default!;
    public string Name { get; set; } = string.Empty;
    public byte[] Bytes { get; set; } = default!;
    public FileEdit? MadeBy { get; set; }
    /// <summary>
    /// Starts as NotRead until a summary is assigned, and raises change notifications when
    /// replaced.
    /// </summary>
    [Reactive] public partial FileSummary Summary { get; set; } = new FileSummary.NotRead();


    public static async Task<FileVersion?> FromStorage(IStorageFile? file)
    {
        // A null file or a null stream yields null instead of throwing.
        if (file == null)
        {
            return null;
        }
        using var stream = await file.OpenReadAsync();
        if (stream == null)
        {
            return null;
        }

        // The whole stream is buffered so that Bytes holds the complete file content.
        using var ms = new MemoryStream();
        await stream.CopyToAsync(ms);
        return new FileVersion(file.Name, ms.ToArray());
    }

    public List<FileVersion> Unpack()
    {
        var decompressed = Gzip.DecompressIfGzip(this);
        if (!Zip.IsZip(decompressed.Bytes))
        {
            // A non-zip payload comes back as a one-element list, so callers always get a list.
            return [decompressed];
        }

        return Zip.UnzipActivityFiles(decompressed);
    }
}

public sealed record FileEdit(string PreviousId, string Change);
