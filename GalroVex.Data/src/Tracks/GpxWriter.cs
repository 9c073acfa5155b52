/*
 * Turns a Track into GPX 1.1 bytes through TrackXmlWriter. It writes one trk per session and one
 * trkseg per non-empty segment of the session's laps, and each point goes through the
 * GpxTrackpointFields list.
 */
using Dynastream.Fit;
using GalroVex.Model;

namespace GalroVex.Data.Tracks;

/// <summary>Writes tracks as Garmin-style GPX 1.1 documents.</summary>
public static class GpxWriter
{
    public const string Creator = "GalroVex";

    public static byte[] Write(Track track)
    {
        return TrackXmlWriter.Write(w =>
        {
            w.WriteStartElement("gpx", GpxTrackpointFields.Gpx.NamespaceName);
            w.WriteAttributeString("version", "1.1");
            w.WriteAttributeString("creator", Creator);
            // Declaring both extension prefixes on the root lets nested extension elements use
            // them without redeclaring the namespace on each point.
            w.WriteAttributeString("xmlns", "gpxtpx", null, GpxTrackpointFields.TrackPointExtension.NamespaceName);
            w.WriteAttributeString("xmlns", "gpxpx", null, GpxTrackpointFields.PowerExtension.NamespaceName);

            // Metadata time comes from the first point in the whole track that has a time. If no
            // point has one, the metadata element is left out.
            if (track.Points.FirstOrDefault(p => p.Time is not null)?.Time is { } time)
            {
                TrackXmlWriter.WriteStart(w, GpxTrackpointFields.Gpx + "metadata");
                TrackXmlWriter.WriteElement(w, GpxTrackpointFields.Gpx + "time", TrackpointXmlField.FormatTime(time));
                w.WriteEndElement();
            }

            foreach (var session in track.Sessions)
            {
                TrackXmlWriter.WriteStart(w, GpxTrackpointFields.Gpx + "trk");
                TrackXmlWriter.WriteElement(w, GpxTrackpointFields.Gpx + "type", GetTypeName(session.Sport));
                // Flattens segments from all laps of the session into one sequence. Each segment
                // is materialised so Count can be tested, and empty ones are dropped so no empty
                // trkseg is written.
                var segments = session.Laps.SelectMany(l => l.Segments).Select(s => s.ToList())
                    .Where(s => s.Count > 0);
                foreach (var segment in segments)
                {
                    TrackXmlWriter.WriteStart(w, GpxTrackpointFields.Gpx + "trkseg");
                    foreach (var point in segment)
                    {
                        TrackXmlWriter.WritePoint(w, GpxTrackpointFields.Gpx + "trkpt", point, GpxTrackpointFields.All);
                    }
                    w.WriteEndElement();
                }
                w.WriteEndElement();
            }
            w.WriteEndElement();
        });
    }

    /// <summary>
    /// Lowercases the sport's display name and replaces spaces with underscores, so a name such as
    /// "Indoor Cycling" becomes "indoor_cycling".
    /// </summary>
    public static string GetTypeName(Sport sport) => Sports.GetName(Sports.Create(sport)).ToLowerInvariant().Replace(' ', '_');
}
