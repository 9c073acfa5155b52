using GeoTimeZone;

namespace GalroVex.Data.Fit;

public static class TimeZoneFinder
{
    /// <summary>The zone at the given location, or null when the system does not know it.</summary>
    public static TimeZoneInfo? Find(double latitude, double longitude)
    {
        // A zone id the system does not recognise gives null instead of throwing.
        return TimeZoneInfo.TryFindSystemTimeZoneById(TimeZoneLookup.GetTimeZone(latitude, longitude).Result, out var zone)
            ? zone
            : null;
    }
}
