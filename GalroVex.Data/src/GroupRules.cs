using GalroVex.Model;
using GalroVex.Model.Extensions;

namespace GalroVex.Data;

/// <summary>
/// Whether two copies of an activity are the same session, judged from the summaries they already agree on: when they start, how far
/// they went, and what they were.
/// </summary>
public static class GroupRules
{
    /// <summary>How far apart two copies' starts may be.</summary>
    public static readonly TimeSpan StartWindow = TimeSpan.FromSeconds(2);

    /// <summary>How far apart two copies' distances may be, as a fraction of the larger.</summary>
    public const double DistanceTolerance = 0.15;

    /// <summary>Whether <paramref name="a"/> and <paramref name="b"/>, from different sites, are copies of the same session.</summary>
    public static bool CanGroup(Activity a, Activity b) =>
        a.Origin.FindSite() != b.Origin.FindSite() &&
        StartsAgree(a.StartTime, b.StartTime) &&
        DistancesAgree(a.GetMeters(), b.GetMeters()) &&
        SportsAgree(a.GetSport().GetFamily(), b.GetSport().GetFamily());

    /// <summary>Whether <i>every</i> copy agrees with every other.</summary>
    public static bool CanGroup(IReadOnlyList<Activity> copies) =>
        copies.SelectMany((a, i) => copies.Skip(i + 1).Select(b => (a, b))).All(p => CanGroup(p.a, p.b));

    /// <summary>
    /// Where the site <paramref name="act"/> came from ranks, or the number of known sites when it has none, so a session without a
    /// site ranks last.
    /// </summary>
    public static int GetPrecedence(Activity act) => act.Origin.FindSite()?.Order ?? OnlineSite.All.Count;

    /// <summary>
    /// Duration makes the check symmetric; starts exactly two seconds apart still agree.
    /// </summary>
    private static bool StartsAgree(DateTime a, DateTime b) => (a - b).Duration() <= StartWindow;

    /// <summary>
    /// A missing distance on either side never blocks grouping. Example: 10000 m and 8600 m differ
    /// by 1400, within 0.15 × 10000 = 1500, so they agree; 8400 m would not.
    /// </summary>
    private static bool DistancesAgree(double? a, double? b) =>
        a is not {} x || b is not {} y || Math.Abs(x - y) <= DistanceTolerance * Math.Max(x, y);

    /// <summary>No value to disagree with when either side has no sport, or an unknown one.</summary>
    private static bool SportsAgree(SportFamily a, SportFamily b) => a is SportFamily.Unknown || b is SportFamily.Unknown || a == b;
}
