using GalroVex.Model;
using Units;

namespace GalroVex.Data;

/// <summary>An activity's sport, distance and time — measured by the read file, else taken from the site's listing.</summary>
public static class ActivitySummaryExtensions
{
    public static FitSport? GetSport(this Activity act) => act.GetReadSummary()?.Sport ?? Sports.ParseSiteType(act.Type);
    public static FitSubSport? GetSubSport(this Activity act) => act.GetReadSummary()?.SubSport ?? SubSports.ParseSiteType(act.Type);

    /// <summary>
    /// The read summary wins even when its own value is null, so the site's figure is used only
    /// when no file was read.
    /// </summary>
    // An activity listed without a distance has an unknown one rather than a null dereference.
    public static double? GetMeters(this Activity act) => act.GetReadSummary()?.Meters ?? act.Distance?.Meters().NullIfNotPositive();
    public static double? GetSeconds(this Activity act) => act.GetReadSummary()?.Seconds ?? ((double)act.Duration).NullIfNotPositive();

    // The local copy was opened, so its telemetry is the ground truth and the site's numbers are only a fallback.
    static FileSummary.Read? GetReadSummary(this Activity act) => act.Version?.Summary as FileSummary.Read;
    /// <summary>
    /// Zero and negative values are treated as unknown rather than as a real measurement.
    /// </summary>
    static double? NullIfNotPositive(this double value) => value > 0 ? value : null;
}
