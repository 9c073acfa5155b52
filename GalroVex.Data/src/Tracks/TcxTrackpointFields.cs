/*
 * Maps each TCX Trackpoint child to a point property. Each field has an element path below the
 * trackpoint, a setter that copies the parsed value into the point record, a getter and a format.
 * TcxReader passes All to its base reader as the set of trackpoint fields it reads.
 */
using System.Xml.Linq;

namespace GalroVex.Data.Tracks;

/// <summary>TCX fields and namespaces.</summary>
public static class TcxTrackpointFields
{
    public static readonly XNamespace Tcx = "http://www.garmin.com/xmlschemas/TrainingCenterDatabase/v2";
    public static readonly XNamespace ActivityExtension = "http://www.garmin.com/xmlschemas/ActivityExtension/v2";
    /// <summary>
    /// Path prefix of Extensions and then TPX, spread into the speed, run cadence and power paths.
    /// </summary>
    private static readonly XName[] Tpx = [Tcx + "Extensions", ActivityExtension + "TPX"];

    public static readonly TrackpointXmlField Time = TrackpointXmlField.CreateTime(Tcx + "Time");
    /// <summary>
    /// Unlike GPX, where latitude and longitude are attributes of the point, TCX coordinates are
    /// elements nested under Position.
    /// </summary>
    public static readonly TrackpointXmlField Latitude = TrackpointXmlField.CreateNumber([Tcx + "Position", Tcx + "LatitudeDegrees"],
        (p, v) => p with { Latitude = v }, p => p.Latitude, TrackpointXmlField.Coordinate);
    public static readonly TrackpointXmlField Longitude = TrackpointXmlField.CreateNumber([Tcx + "Position", Tcx + "LongitudeDegrees"],
        (p, v) => p with { Longitude = v }, p => p.Longitude, TrackpointXmlField.Coordinate);
    public static readonly TrackpointXmlField Altitude = TrackpointXmlField.CreateNumber([Tcx + "AltitudeMeters"],
        (p, v) => p with { AltitudeMeters = v }, p => p.AltitudeMeters, TrackpointXmlField.Decimal);
    public static readonly TrackpointXmlField Distance = TrackpointXmlField.CreateNumber([Tcx + "DistanceMeters"],
        (p, v) => p with { DistanceMeters = v }, p => p.DistanceMeters, TrackpointXmlField.Decimal);
    /// <summary>
    /// Heart rate is read from the Value child of HeartRateBpm, not from the text of HeartRateBpm
    /// itself.
    /// </summary>
    public static readonly TrackpointXmlField HeartRate = TrackpointXmlField.CreateNumber([Tcx + "HeartRateBpm", Tcx + "Value"],
        (p, v) => p with { HeartRate = v }, p => p.HeartRate, TrackpointXmlField.Whole);
    public static readonly TrackpointXmlField Cadence = TrackpointXmlField.CreateNumber([Tcx + "Cadence"],
        (p, v) => p with { CadencePerMinute = v }, p => p.CadencePerMinute, TrackpointXmlField.Whole);
    public static readonly TrackpointXmlField Speed = TrackpointXmlField.CreateNumber([.. Tpx, ActivityExtension + "Speed"],
        (p, v) => p with { SpeedMetersPerSecond = v }, p => p.SpeedMetersPerSecond, TrackpointXmlField.Decimal);
    /// <summary>
    /// Fills CadencePerMinute just as Cadence does, but from the extension element instead of the
    /// plain Cadence element.
    /// </summary>
    public static readonly TrackpointXmlField RunCadence = TrackpointXmlField.CreateNumber([.. Tpx, ActivityExtension + "RunCadence"],
        (p, v) => p with { CadencePerMinute = v }, p => p.CadencePerMinute, TrackpointXmlField.Whole);
    public static readonly TrackpointXmlField Power = TrackpointXmlField.CreateNumber([.. Tpx, ActivityExtension + "Watts"],
        (p, v) => p with { PowerWatts = v }, p => p.PowerWatts, TrackpointXmlField.Whole);

    /// <summary>
    /// Cadence and RunCadence both target CadencePerMinute; every other field here fills its own
    /// property.
    /// </summary>
    public static readonly IReadOnlyList<TrackpointXmlField> All = [Time, Latitude, Longitude, Altitude, Distance,
        HeartRate, Cadence, Speed, RunCadence, Power];
}
