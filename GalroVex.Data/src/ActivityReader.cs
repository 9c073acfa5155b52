using System.IO;
using GalroVex.Adapters.Fit.Decoding;
using GalroVex.Data.Fit;
using GalroVex.Data.Tracks;
using GalroVex.Model;
using GalroVex.Model.Extensions;
using Track = GalroVex.Data.Tracks.Track;
using TrackReader = System.Func<System.IProgress<double>?, GalroVex.Model.Result<GalroVex.Data.Tracks.Track, string>>;

namespace GalroVex.Data;

/// <summary>
/// Every entry point runs off the calling thread and returns a Result, so a bad file surfaces as a
/// ReadFailure rather than an exception.
/// </summary>
public static class ActivityReader
{
    const int MessagesPerStep = 100;
    /// <summary>
    /// Progress is reported only after at least this many more bytes have been consumed, so a small
    /// file may report nothing between 0 and 100.
    /// </summary>
    const long ProgressResolution = 0x1400; 

    /// <summary>Reads a plain FIT or a TCX or GPX track; a multi-part FIT is chained into one file.</summary>
    public static Task<Result<ActivityRead, ReadFailure>> ReadAsync(byte[] bytes, IProgress<double>? progress = null, CancellationToken ct = default)
        => ReadJoinedAsync(bytes, FitFile.Chain, progress, ct);
    /// <summary>
    /// Keeps a multi-part FIT's parts in their written order by concatenating their events instead
    /// of chaining them.
    /// </summary>
    public static Task<Result<ActivityRead, ReadFailure>> ReadAsWrittenAsync(byte[] bytes, CancellationToken ct = default)
        => ReadJoinedAsync(bytes, Concatenate, progress: null, ct);

    static Task<Result<ActivityRead, ReadFailure>> ReadJoinedAsync(byte[] bytes,
        Func<IReadOnlyList<FitFile>, FitFile> join, IProgress<double>? progress, CancellationToken ct)
        => Task.Run(() => FileFormat.Detect(bytes) switch
        {
            var fit when fit == FileFormat.Fit => ReadFitAsync(bytes, join, progress, ct),
            var tcx when tcx == FileFormat.Tcx => Task.FromResult(ReadTrack(tcx, p => TcxReader.Read(bytes, p), progress)),
            var gpx when gpx == FileFormat.Gpx => Task.FromResult(ReadTrack(gpx, p => GpxReader.Read(bytes, p), progress)),
            _ => Task.FromResult<Result<ActivityRead, ReadFailure>>(new ReadFailure.Unknown()),
        }, ct);

    /// <summary>
    /// A single part is returned as is; otherwise the parts' events are joined in list order into
    /// one file.
    /// </summary>
    static FitFile Concatenate(IReadOnlyList<FitFile> files) =>
        files.Count == 1 ? files[0] : new FitFile(files.SelectMany(f => f.Events));

    /// <summary>Why this file will not convert to a FIT, or <see langword="null"/> when it parses cleanly — or when it is a FIT, which never converts.</summary>
    public static async Task<string?> FindImportFailureAsync(byte[] bytes)
    {
        // An empty file is reported as a failure before detection, so it never reaches the null
        // answer given to FIT and unknown formats.
        if (bytes.Length == 0)
            return "The file is empty";
        var format = FileFormat.Detect(bytes);
        if (format != FileFormat.Tcx && format != FileFormat.Gpx)
            return null;

        // Only an unreadable track yields words; a track without timestamps, or one that converts,
        // reports no import failure.
        return (await ReadAsync(bytes).AnyContext()).Match<string?>(_ => null, f => f is ReadFailure.Unreadable u ? u.Message : null);
    }

    /// <summary>The bytes as a FIT and their format; a FIT saves verbatim, a track saves as its conversion.</summary>
    public static async Task<(byte[] Bytes, FileFormat Format)> ConvertToFitAsync(byte[] bytes)
    {
        // Unlike Detect, an unrecognised format is taken for FIT here, so its bytes are returned
        // unchanged.
        var format = FileFormat.DetectOrAssumeFit(bytes);
        if (format == FileFormat.Fit)
            return (bytes, format);

        // Track to Fit. Happens in memory.
        return (await ReadAsync(bytes).AnyContext()).TryGetValue(out var read, out _)
            ? (read.Fit.GetBytes(), FileFormat.Fit)
            : (bytes, format);
    }

    /// <summary>When the activity's first session began, or <see langword="null"/> when it cannot be read or holds no session.</summary>
    public static async Task<DateTime?> ReadStartTimeAsync(byte[] bytes)
    {
        // If not a Fit, get the start time from the Track.
        if (FileFormat.Detect(bytes) != FileFormat.Fit)
            return (await ReadAsync(bytes).AnyContext()).Match<DateTime?>(r => GetStartTimeOrNull(r.Fit), _ => null);

        using var ms = new MemoryStream(bytes);
        // Decoding only the first batch of messages is enough to reach the session start without
        // reading the whole file.
        if (!new Reader().TryGetDecoder(ms, out var files, out var decoder))
            return null;

        await Reader.ReadSomeAsync(ms, decoder, MessagesPerStep).AnyContext();
        return files.FirstOrDefault() is { } first ? GetStartTimeOrNull(first) : null;
    }

    static DateTime? GetStartTimeOrNull(FitFile fit)
    {
        var start = fit.GetStartTime();
        // A start time equal to default means no session was found, and it is reported as null.
        return start == default ? null : start;
    }

    static async Task<Result<ActivityRead, ReadFailure>> ReadFitAsync(byte[] bytes,
        Func<IReadOnlyList<FitFile>, FitFile> join, IProgress<double>? progress, CancellationToken ct)
    {
        using var ms = new MemoryStream(bytes);

        // Bad file
        if (!new Reader().TryGetDecoder(ms, out var files, out var decoder))
            return new ReadFailure.Unreadable(FileFormat.Fit, "The file is not a FIT file.");

        // Progress runs from 0 to 100 as a percentage of the stream consumed.
        progress?.Report(0);
        long notified = 0;

        try
        {
            while (!decoder.IsAtEnd)
            {
                // Cancellation is checked between batches, so a batch already begun completes
                // before the cancel takes effect.
                ct.ThrowIfCancellationRequested();
                await Reader.ReadSomeAsync(ms, decoder, MessagesPerStep).AnyContext();

                // For example, with a resolution of 0x1400 (5120) bytes, a 51200-byte file reports
                // at most about ten times between 0 and 100.
                if (ms.Position - notified >= ProgressResolution)
                {
                    progress?.Report(ms.Position / (double)ms.Length * 100);
                    notified = ms.Position;
                }
            }
        }
        catch (Exception e) when (e is not OperationCanceledException)
        {
            // Whatever went wrong, what decoded before it is still a file: finish it and recover the
            // activity. A damaged record would otherwise forfeit the save.
            Log.Error($"{e}");
            // The partial result is still completed to 100 and carries a ReadStopped recovery
            // after the decoder's own recoveries.
            progress?.Report(100);
            return new ActivityRead(join(files), FileFormat.Fit,
                [.. decoder.Recoveries, new Recovery.ReadStopped(e.Message)]);
        }

        progress?.Report(100);
        return new ActivityRead(join(files), FileFormat.Fit, [.. decoder.Recoveries]);
    }

    /// <summary>
    /// Parsing takes the first 10 percent of the progress range and conversion takes the remaining
    /// 90.
    /// </summary>
    const double ParsingShare = 10;

    static Result<ActivityRead, ReadFailure> ReadTrack(FileFormat format,
        TrackReader parse, IProgress<double>? progress)
    {
        var whole = new RangeProgress(progress, 0, 100);
        whole.Report(0);

        // A parse failure is returned before conversion starts, so progress stops short of 100 in
        // that case.
        if (!parse(new RangeProgress(whole,0, ParsingShare)).TryGetValue(out var track, out var reason))
            return new ReadFailure.Unreadable(format, reason);

        var result = TrackConverter.ConvertToFit(track, new RangeProgress(whole, ParsingShare, 100))
            .Match<Result<ActivityRead, ReadFailure>>(
                r => new ActivityRead(r.Fit, format, r.Recoveries),
                f => f switch
                {
                    TrackFailure.NoTimestamps n => new ReadFailure.NoTimestamps(format, n.Track),
                    _ => new ReadFailure.Unreadable(format, $"{f}"),
                });

        whole.Report(100);
        return result;
    }
}
