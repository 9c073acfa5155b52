/*
 * Reads GPX bytes into a Track by subclassing TrackXmlReader. The base reader walks the XML and
 * calls HandleStart, HandleText and HandleEnd with the path of element names. It reads each trkpt
 * point with the GPX trackpoint fields. Each trk opens a session and a lap, and each trkseg opens
 * a segment; the matching end tags close the session and the segment. The trk type text replaces
 * the session's Generic sport, and the root metadata time becomes a start hint.
 */
using Dynastream.Fit;
using GalroVex.Model;

namespace GalroVex.Data.Tracks;

public sealed class GpxReader : TrackXmlReader {
    protected override string PointName => "trkpt";

    /// <summary>
    /// The constructor is private, so Read creates a new reader, with fresh inherited state, on
    /// every call.
    /// </summary>
    private GpxReader() : base(GpxTrackpointFields.All) { }

    public static Result<Track, string> Read(byte[] bytes, IProgress<double>? progress = null) {
        return new GpxReader().ReadAll(bytes, progress);
    }

    protected override void HandleStart(IReadOnlyList<string> path, Func<string, string?> attribute) {
        switch (path[^1]) {
            case "gpx":
                // The count check takes creator only from the root gpx element.
                if (path.Count == 1)
                    Creator = attribute("creator");
                break;
            case "trk":
                // The session starts as Generic. A later trk/type element may replace that sport.
                Builder.StartSession(Sport.Generic);
                Builder.StartLap(LapTotals.None);
                break;
            case "trkseg":
                Builder.StartSegment();
                break;
        }
    }

    protected override void HandleText(IReadOnlyList<string> path, string text) {
        // The count of 3 limits this to the root gpx/metadata/time. Because of the null check, the
        // first time found is kept.
        if (path.EndsWith("gpx", "metadata", "time") && path.Count == 3) {
            if (StartHint is null)
                StartHint = TrackpointXmlField.ParseTime(text);
            // Note we currently don't attempt to set a human-readable activity name
            //  from the GPX name because we have no mechanism to generate a FIT
            //  filename other than by writing the activity start time.
        }
        // This sets the sport of the session that the enclosing trk opened.
        if (path.EndsWith("trk", "type"))
            Builder.SetSport(ParseSport(text));
    }

    protected override void HandleEnd(IReadOnlyList<string> path) {
        switch (path[^1]) {
            case "trk":
                Builder.EndSession();
                break;
            case "trkseg":
                Builder.EndSegment();
                break;
        }
    }

    /// <summary>
    /// A type that matches no key in the Sports table gives Generic.
    /// </summary>
    public static Sport ParseSport(string type) {
        return Sports.ParseSiteType(type) is { } sport ? (Sport)sport.Number : Sport.Generic;
    }
}
