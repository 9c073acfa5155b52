/*
 * Maps each nullable trackpoint value to FIT record fields and back through paired delegates. Each
 * writer sets fields only when its value is present, and each reader returns a copy with that
 * value filled in, or the trackpoint unchanged when the record lacks the field. A full trackpoint
 * can therefore be built by folding every reader in All over one starting trackpoint, and written
 * by running every writer against the same record.
 */
using System;
using System.Collections.Generic;
using Dynastream.Fit;
using GalroVex.Data.Fit;
using GalroVex.Model;
using GalroVex.Model.Extensions;

namespace GalroVex.Data.Tracks;

/// <summary>
/// How one typed <see cref="Trackpoint"/> field is written into a FIT <see cref="RecordMesg"/> and
/// read back out again.
/// </summary>
internal sealed record TrackpointRecordField(
    Action<RecordMesg, Trackpoint> ToRecord,
    Func<RecordMesg, Trackpoint, Trackpoint> FromRecord);

internal static class TrackpointRecordFields
{
    /// <summary>
    /// Each entry touches its own trackpoint properties and record fields, so no entry overwrites
    /// another's result.
    /// </summary>
    public static readonly IReadOnlyList<TrackpointRecordField> All =
    [
        new(
            (r, p) =>
            {
                // Position needs both coordinates, so a lone latitude or longitude writes no
                // position at all.
                if (p.Position is { } position)
                {
                    r.SetPositionLat(position.Latitude.ToSemicircles());
                    r.SetPositionLong(position.Longitude.ToSemicircles());
                }
            },
            (r, p) => r.GetPositionLat() is { } lat && r.GetPositionLong() is { } lon
                ? p with { Latitude = lat.ToDegrees(), Longitude = lon.ToDegrees() }
                : p),

        // The legacy altitude field only covers -500 m to 12607 m, while the enhanced altitude has
        // a wider range. The enhanced one is always written, the legacy one only when it fits.
        new(
            (r, p) =>
            {
                // With no altitude neither field is set; the reader prefers the enhanced value and
                // falls back to the legacy one.
                if (p.AltitudeMeters is not { } altitude)
                    return;
                r.SetEnhancedAltitude((float)altitude);
                if (altitude is >= -500 and <= 12_607)
                    r.SetAltitude((float)altitude);
            },
            (r, p) => (r.GetEnhancedAltitude() ?? r.GetAltitude()) is { } altitude
                ? p with { AltitudeMeters = altitude }
                : p),

        new(
            (r, p) =>
            {
                if (p.DistanceMeters is { } distance)
                    r.SetDistance((float)distance);
            },
            (r, p) => r.GetDistance() is { } distance ? p with { DistanceMeters = distance } : p),

        new(
            (r, p) =>
            {
                // Rounded then clamped into a byte, so 72.6 becomes 73 and 300 becomes 254.
                if (p.HeartRate is { } heartRate)
                    r.SetHeartRate((byte)Math.Clamp(Math.Round(heartRate), 0, 254));
            },
            (r, p) => r.GetHeartRate() is { } heartRate ? p with { HeartRate = heartRate } : p),

        // FIT cadence is the whole rpm in one byte plus a separate fractional part, with 255
        // reserved as the invalid value.
        new(
            (r, p) =>
            {
                if (p.CadencePerMinute is not { } cadence)
                    return;
                // For 87.25 rpm the whole byte gets 87 and the fractional field 0.25; a negative
                // cadence becomes 0.
                double clamped = Math.Clamp(cadence, 0, 254);
                r.SetCadence((byte)Math.Floor(clamped));
                r.SetFractionalCadence((float)(clamped - Math.Floor(clamped)));
            },
            (r, p) => r.GetFullCadence() is { } cadence ? p with { CadencePerMinute = cadence } : p),

        new(
            (r, p) =>
            {
                if (p.SpeedMetersPerSecond is not { } speed)
                    return;
                r.SetEnhancedSpeed((float)speed);
                // The legacy speed field is set only from 0 to 65.534 m/s, while the enhanced one
                // takes any value.
                if (speed is >= 0 and <= 65.534)
                    r.SetSpeed((float)speed);
            },
            (r, p) => r.GetEnhancedSpeedOrSpeed() is { } speed ? p with { SpeedMetersPerSecond = speed } : p),

        new(
            (r, p) =>
            {
                // Rounded and clamped to 0 to 65534, so 250.4 W is stored as 250.
                if (p.PowerWatts is { } power)
                    r.SetPower((ushort)Math.Clamp(Math.Round(power), 0, 65534));
            },
            (r, p) => r.GetPower() is { } power ? p with { PowerWatts = power } : p),

        new(
            (r, p) =>
            {
                // Rounded and clamped to a signed byte range, so -3.6 °C is stored as -4.
                if (p.TemperatureCelsius is { } temperature)
                    r.SetTemperature((sbyte)Math.Clamp(Math.Round(temperature), -127, 127));
            },
            (r, p) => r.GetTemperature() is { } temperature ? p with { TemperatureCelsius = temperature } : p),
    ];
}
