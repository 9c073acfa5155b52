/*
 * Maps each GPX trackpoint value to XML. Each field pairs an element path with a setter that
 * copies a parsed value into a point record; latitude and longitude use an attribute name instead
 * of a path. Most fields also carry a getter and a format for writing. The namespaces here are
 * declared on the root by GpxWriter, which passes All for every trackpoint it writes.
 */
using System.Collections.Immutable;
using System.Xml.Linq;

namespace GalroVex.Data.Tracks;

/// <summary>GPX fields and namespaces.</summary>
public static class GpxTrackpointFields
{
    public static readonly XNamespace Gpx = "http://www.topografix.com/GPX/1/1";
    public static readonly XNamespace TrackPointExtension = "http://www.garmin.com/xmlschemas/TrackPointExtension/v1";
    public static readonly XNamespace PowerExtension = "http://www.garmin.com/xmlschemas/PowerExtension/v1";

    /// <summary>
    /// Shared path prefix for the temperature, heart rate and cadence fields. Each field spreads it
    /// into a new array and appends its own leaf, so all three sit under extensions and then
    /// TrackPointExtension.
    /// </summary>
    private static readonly XName[] Tpx = [Gpx + "extensions", TrackPointExtension + "TrackPointExtension"];

    public static readonly TrackpointXmlField Latitude = TrackpointXmlField.CreateAttribute("lat",
        (p, v) => p with { Latitude = v }, p => p.Latitude, TrackpointXmlField.Coordinate);
    public static readonly TrackpointXmlField Longitude = TrackpointXmlField.CreateAttribute("lon",
        (p, v) => p with { Longitude = v }, p => p.Longitude, TrackpointXmlField.Coordinate);
    public static readonly TrackpointXmlField Elevation = TrackpointXmlField.CreateNumber([Gpx + "ele"],
        (p, v) => p with { AltitudeMeters = v }, p => p.AltitudeMeters, TrackpointXmlField.Decimal);
    public static readonly TrackpointXmlField Time = TrackpointXmlField.CreateTime(Gpx + "time");
    public static readonly TrackpointXmlField Temperature = TrackpointXmlField.CreateNumber([.. Tpx, TrackPointExtension + "atemp"],
        (p, v) => p with { TemperatureCelsius = v }, p => p.TemperatureCelsius, TrackpointXmlField.Decimal);
    public static readonly TrackpointXmlField HeartRate = TrackpointXmlField.CreateNumber([.. Tpx, TrackPointExtension + "hr"],
        (p, v) => p with { HeartRate = v }, p => p.HeartRate, TrackpointXmlField.Whole);
    public static readonly TrackpointXmlField Cadence = TrackpointXmlField.CreateNumber([.. Tpx, TrackPointExtension + "cad"],
        (p, v) => p with { CadencePerMinute = v }, p => p.CadencePerMinute, TrackpointXmlField.Whole);
    /// <summary>
    /// Both power fields fill PowerWatts. This one reads from the power extension namespace; the
    /// next reads a power element in the base GPX namespace directly under extensions.
    /// </summary>
    public static readonly TrackpointXmlField PowerInWatts = TrackpointXmlField.CreateNumber([Gpx + "extensions", PowerExtension + "PowerInWatts"],
        (p, v) => p with { PowerWatts = v }, p => p.PowerWatts, TrackpointXmlField.Whole);
    public static readonly TrackpointXmlField PlainPower = TrackpointXmlField.CreateNumber([Gpx + "extensions", Gpx + "power"],
        (p, v) => p with { PowerWatts = v }, p => p.PowerWatts, TrackpointXmlField.Whole);

    /// <summary>
    /// The last three entries get only a setter and no getter. They add other element locations for
    /// heart rate, cadence and power, and fill the same properties as the fields above.
    /// </summary>
    public static readonly IReadOnlyList<TrackpointXmlField> All =
    [
        Latitude, Longitude, Elevation, Time, Temperature, HeartRate, Cadence, PowerInWatts, PlainPower,
        TrackpointXmlField.CreateReadOnly([Gpx + "extensions", Gpx + "heartrate"], (p, v) => p with { HeartRate = v }),
        TrackpointXmlField.CreateReadOnly([Gpx + "extensions", Gpx + "cadence"], (p, v) => p with { CadencePerMinute = v }),
        TrackpointXmlField.CreateReadOnly([.. Tpx, TrackPointExtension + "power"], (p, v) => p with { PowerWatts = v }),
    ];
}
