using GalroVex.Data.Tracks;
using GalroVex.Model;
using Track = GalroVex.Data.Tracks.Track;

namespace GalroVex.Data;

public static class ActivityReadExtensions
{
    /// <summary>The read's facts for the file list. A FIT measures itself; a track without timestamps gives its sport and distance.</summary>
    public static FileSummary.Read Summarize(this Result<ActivityRead, ReadFailure> read) => read.Match(
        r => r.Fit.Summarize(r.Format),
        f => f switch
        {
            ReadFailure.NoTimestamps n => Summarize(n.Track, n.Format),
            ReadFailure.Unreadable u => FileSummary.Read.Empty with { Format = u.Format },
            _ => FileSummary.Read.Empty,
        });

    static FileSummary.Read Summarize(Track track, FileFormat format)
    {
        var total = TrackConverter.GetTotalMeters(track);
        // Only the first session's sport is used; a track with no sessions would throw here.
        return new FileSummary.Read(Sports.Create(track.Sessions[0].Sport),
            total > 0 ? total : null, null, null, format, false);
    }
}
