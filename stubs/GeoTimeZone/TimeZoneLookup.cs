// Stands in for the GeoTimeZone NuGet package (TimeZoneLookup.GetTimeZone), which the package
// registry here does not serve. It holds no time-zone boundary data: the zone is the nautical zone
// of the longitude, an IANA "Etc/GMT±N" id. The Etc/GMT ids carry the inverted sign, so 15° east
// (UTC+1) is "Etc/GMT-1".
namespace GeoTimeZone;

public static class TimeZoneLookup
{
    public static TimeZoneResult GetTimeZone(double latitude, double longitude)
    {
        // Each nautical zone is 15° wide and centred on a multiple of 15°; ±180° falls in ±12.
        var hours = (int)Math.Clamp(Math.Round(longitude / 15, MidpointRounding.AwayFromZero), -12, 12);
        return new TimeZoneResult(hours == 0 ? "Etc/GMT" : $"Etc/GMT{(hours > 0 ? "-" : "+")}{Math.Abs(hours)}");
    }
}

public sealed class TimeZoneResult(string result)
{
    /// <summary>The IANA time-zone id.</summary>
    public string Result { get; } = result;
}
