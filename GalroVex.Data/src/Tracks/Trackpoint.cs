using System;
using GalroVex.Model;

namespace GalroVex.Data.Tracks;

/// <summary>
/// A single point along a track.
/// </summary>
public sealed record Trackpoint
{
    /// <summary>
    /// Every value is optional; null means absent rather than zero.
    /// </summary>
    public DateTime? Time { get; init; }

    public double? Latitude { get; init; }

    public double? Longitude { get; init; }

    public double? AltitudeMeters { get; init; }

    public double? DistanceMeters { get; init; }

    public double? HeartRate { get; init; }

    public double? CadencePerMinute { get; init; }

    public double? SpeedMetersPerSecond { get; init; }

    public double? PowerWatts { get; init; }

    /// <summary>
    /// Stored as a double here even though the record format holds only whole degrees.
    /// </summary>
    public double? TemperatureCelsius { get; init; }

    /// <summary>
    /// The position, only when both coordinates are present.
    /// </summary>
    public GeoPoint? Position =>
        Latitude is { } latitude && Longitude is { } longitude ? new GeoPoint(latitude, longitude) : null;
}
