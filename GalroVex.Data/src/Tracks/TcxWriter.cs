using Dynastream.Fit;
using System.Globalization;
using System.Xml;
using DateTime = System.DateTime;

namespace GalroVex.Data.Tracks;

/// <summary>
/// Serializes a <see cref="Track"/> to TCX, with the same <see cref="TrackpointXmlField"/> vocabulary
/// the parser reads. The activity extension namespace is declared as <c>ns3</c>; everything else goes
/// in the core one.
/// </summary>
public static class TcxWriter
{
    /// <summary>The whole file: activities (or a multisport session) → laps → tracks.</summary>
    public static byte[] Write(Track track) => TrackXmlWriter.Write(w =>
    {
        // The root element carries the core namespace as default, and the extension prefix is
        // declared here so nested extension elements reuse ns3 instead of redeclaring it.
        w.WriteStartElement("TrainingCenterDatabase", TcxTrackpointFields.Tcx.NamespaceName);
        w.WriteAttributeString("xmlns", "ns3", null, TcxTrackpointFields.ActivityExtension.NamespaceName);

        TrackXmlWriter.WriteStart(w, TcxTrackpointFields.Tcx + "Activities");
        // Sessions with no points are dropped before counting, so an empty session never decides
        // between a single Activity and a MultiSportSession; with none left, Activities is written
        // empty.
        var sessions = track.Sessions.Where(s => s.Points.Any()).ToList();
        if (sessions.Count == 1) WriteActivity(w, sessions[0]);
        else if (sessions.Count > 1)
        {
            // More than one sport ⇒ wrap the activities in a single MultiSportSession.
            // The Id is the first session's start.
            TrackXmlWriter.WriteStart(w, TcxTrackpointFields.Tcx + "MultiSportSession");
            TrackXmlWriter.WriteElement(w, TcxTrackpointFields.Tcx + "Id", TrackpointXmlField.FormatTime(GetStart(sessions[0])));
            for (var i = 0; i < sessions.Count; i++)
            {
                // The first wrapped activity goes under FirstSport and every later one under
                // NextSport.
                TrackXmlWriter.WriteStart(w, TcxTrackpointFields.Tcx + (i == 0 ? "FirstSport" : "NextSport"));
                WriteActivity(w, sessions[i]);
                w.WriteEndElement();
            }
            w.WriteEndElement();
        }
        // Closes Activities; the next end closes TrainingCenterDatabase.
        w.WriteEndElement();

        w.WriteEndElement();
    });

    private static void WriteActivity(XmlWriter w, TrackSession session)
    {
        TrackXmlWriter.WriteStart(w, TcxTrackpointFields.Tcx + "Activity");
        w.WriteAttributeString("Sport", GetSportName(session.Sport));
        TrackXmlWriter.WriteElement(w, TcxTrackpointFields.Tcx + "Id", TrackpointXmlField.FormatTime(GetStart(session)));

        // What to write, decided once: for a running session the step field is RunCadence and the
        // plain Cadence one is skipped; for any other sport it is the other way round.
        var fields = TcxTrackpointFields.All.Where(c => c != (session.Sport == Sport.Running ? TcxTrackpointFields.Cadence : TcxTrackpointFields.RunCadence)).ToList();

        // Laps without points are skipped, so every written lap has at least one point for the
        // fallbacks below.
        foreach (var lap in session.Laps.Where(l => l.Points.Any()))
            WriteLap(w, lap, fields);
        w.WriteEndElement();
    }

    private static void WriteLap(XmlWriter w, TrackLap lap, IReadOnlyList<TrackpointXmlField> fields)
    {
        var totals = lap.Totals;
        var points = lap.Points.ToList();
        // With no lap start time this falls back to the first timestamped point and throws if no
        // point has a time.
        var start = totals.StartTime ?? points.First(p => p.Time != null).Time!.Value;
        // Without a recorded total, the time is the sum of each segment's first-to-last span, so
        // pauses between segments are not counted; a segment missing either end time adds 0.
        var seconds = totals.TotalSeconds ?? lap.Segments.Sum(s => s[^1].Time is { } a && s[0].Time is { } b ? (a - b).TotalSeconds : 0);
        // For example, points at 120 m and 1,620 m give 1,500 m; if either distance is null the
        // result is 0.
        var meters = totals.Meters ?? points[^1].DistanceMeters - points[0].DistanceMeters ?? 0;

        TrackXmlWriter.WriteStart(w, TcxTrackpointFields.Tcx + "Lap");
        w.WriteAttributeString("StartTime", TrackpointXmlField.FormatTime(start));
        WriteNumber(w, "TotalTimeSeconds", seconds);
        WriteNumber(w, "DistanceMeters", meters);
        if (totals.MaxSpeed is { } maxSpeed) WriteNumber(w, "MaximumSpeed", maxSpeed);
        // Calories are always written, rounded to a whole number, and default to 0 when unknown.
        WriteNumber(w, "Calories", Math.Round(totals.Calories ?? 0));
        if (totals.AverageHeartRate is { } avg) WriteValue(w, "AverageHeartRateBpm", avg);
        if (totals.MaxHeartRate is { } max) WriteValue(w, "MaximumHeartRateBpm", max);
        // The schema's child order is strict: intensity and trigger follow the totals.
        TrackXmlWriter.WriteElement(w, TcxTrackpointFields.Tcx + "Intensity", TcxNames.Intensities.GetName(totals.Intensity) ?? "Active");
        // This must come after the heart-rate elements and before the tracks to keep the child
        // order.
        TrackXmlWriter.WriteElement(w, TcxTrackpointFields.Tcx + "TriggerMethod", GetTriggerName(totals.Trigger));

        // One <Track> per pause segment.
        foreach (var segment in lap.Segments)
        {
            TrackXmlWriter.WriteStart(w, TcxTrackpointFields.Tcx + "Track");
            foreach (var point in segment) TrackXmlWriter.WritePoint(w, TcxTrackpointFields.Tcx + "Trackpoint", point, fields);
            w.WriteEndElement();
        }
        w.WriteEndElement();
    }

    /// <summary>
    /// Up to three decimals with invariant culture, so 12.3456 becomes "12.346" and a decimal comma
    /// never appears.
    /// </summary>
    private static void WriteNumber(XmlWriter w, string name, double value) =>
        TrackXmlWriter.WriteElement(w, TcxTrackpointFields.Tcx + name, value.ToString(TrackpointXmlField.Decimal, CultureInfo.InvariantCulture));

    /// <summary>An element holding a lone bpm value — average and maximum heart rate share this shape.</summary>
    private static void WriteValue(XmlWriter w, string name, double bpm)
    {
        TrackXmlWriter.WriteStart(w, TcxTrackpointFields.Tcx + name);
        TrackXmlWriter.WriteElement(w, TcxTrackpointFields.Tcx + "Value", Math.Round(bpm).ToString(CultureInfo.InvariantCulture));
        w.WriteEndElement();
    }

    /// <summary>The session/activity id: its first timestamped lap, or (failing that) its first timestamped point.</summary>
    private static DateTime GetStart(TrackSession session) =>
        session.Laps.Select(l => l.Totals.StartTime).FirstOrDefault(t => t != null) ?? session.Points.First(p => p.Time != null).Time!.Value;

    /// <summary>
    /// The TCX sport name for a FIT sport. The names live in <see cref="TcxNames.Sports"/>; FIT sports
    /// with no TCX equivalent write as "Other".
    /// </summary>
    public static string GetSportName(Sport sport) => TcxNames.Sports.GetName(sport) ?? "Other";

    /// <summary>The FIT lap trigger as a TCX one; the start, waypoint and marked position triggers read as a position lap.</summary>
    private static string GetTriggerName(LapTrigger? trigger) =>
        TcxNames.Triggers.GetName(trigger is LapTrigger.PositionStart or LapTrigger.PositionWaypoint or LapTrigger.PositionMarked ? LapTrigger.PositionLap : trigger) ?? "Manual";
}
