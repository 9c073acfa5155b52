using Dynastream.Fit;
using GalroVex.Data.Fit;
using GalroVex.Data.Tracks;
using GalroVex.Model;
using GalroVex.Model.Extensions;

namespace GalroVex.Data;

/// <summary>Converts an activity's bytes from one serialization to another.</summary>
public static class Exporter
{
    /// <summary>The activity in <paramref name="bytes"/> as bytes in <paramref name="to"/>, unchanged when it is already in that format.</summary>
    public static async Task<Result<byte[], string>> GetBytesAsync(byte[] bytes, FileFormat to)
        => FileFormat.Detect(bytes) == to
            ? bytes
            : GetBytes(bytes, await ActivityReader.ReadAsync(bytes).AnyContext(), to);

    /// <summary>Bytes in <paramref name="to"/>, or an error saying why that isn't possible.</summary>
    public static Result<byte[], string> GetBytes(byte[] bytes, Result<ActivityRead, ReadFailure> read, FileFormat to) =>
        FileFormat.Detect(bytes) == to
            ? bytes
            : read.Match<Result<byte[], string>>(
                r => Convert(r.Fit, to),
                f => f is ReadFailure.NoTimestamps
                    ? AddTimestampsFirst
                    : f.Message);

    /// <summary>
    /// The formats that <paramref name="bytes"/> can be exported in: always its own; when the activity can be read, every other
    /// but GPX, and GPX too when it has positions.
    /// </summary>
    public static async Task<IReadOnlyList<FileFormat>> GetFormatsAsync(byte[] bytes)
    {
        // Falls back to FIT when the bytes match no known format, so the list always holds at
        // least the file's own format.
        var own = FileFormat.DetectOrAssumeFit(bytes);

        // When the activity can't be read, no conversion is possible, so only the untouched
        // original is offered.
        if (!(await ActivityReader.ReadAsync(bytes).AnyContext()).TryGetValue(out var read, out _))
            return [own];

        // Computed once here rather than inside the filter, which would scan every record again
        // for each format.
        bool hasPositions = HasPositions(read.Fit);
        // Keeps every format but GPX, keeps GPX only with positions, and always keeps the file's
        // own format even if it is GPX.
        return FileFormat.All.Where(f => f == own || f != FileFormat.Gpx || hasPositions).ToList();
    }

    /// <summary>
    /// The pattern also skips null entries among the records.
    /// </summary>
    private static bool HasPositions(FitFile fit) => fit.Records.Any(r => r?.HasPosition() == true);

    /// <summary>
    /// GPX is the fallthrough for any format that is neither TCX nor FIT, so a new format added to
    /// FileFormat would be written as GPX here.
    /// </summary>
    private static Result<byte[], string> Convert(FitFile fit, FileFormat to) => to == FileFormat.Tcx
        ? TcxWriter.Write(TrackConverter.ConvertToTrack(fit, true))
        : to == FileFormat.Fit
            ? fit.GetBytes()
            : HasPositions(fit)
                ? GpxWriter.Write(TrackConverter.ConvertToTrack(fit))
                : NoPositions;

    /// <summary>
    /// Shown to the user when reading fails only for lack of timestamps; other read failures pass
    /// their own message through.
    /// </summary>
    public const string AddTimestampsFirst = "Add timestamps first";
    public const string NoPositions = "This activity has no positions, which GPX needs";
}
