using Dynastream.Fit;
using DateTime = System.DateTime;

namespace GalroVex.Data.Fit;

public static class SummaryMesgExtensions
{
    /// <summary>The summary's start plus its total elapsed time.</summary>
    public static DateTime GetElapsedEnd(this ISummaryMesg summary)
    {
        // A summary with no elapsed time ends at its start.
        var start = MessageExtensions.Start(summary);
        return start.AddSeconds(summary.GetTotalElapsedTime() ?? 0);
    }

    /// <summary>Sets <paramref name="summary"/> to <paramref name="range"/>.</summary>
    ///
    /// <remarks>
    /// The timer time is clamped to the new elapsed time.
    /// </remarks>
    public static void SetTimeRangeAndClampTimerTime(this ISummaryMesg summary, TimeRange range)
    {
        summary.SetStartTime(new Dynastream.Fit.DateTime(range.From));
        summary.SetTimestamp(new Dynastream.Fit.DateTime(range.To));
        summary.SetTotalElapsedTime((float) (range.To - range.From).TotalSeconds);
        // Re-clamp only an existing timer time, so a summary without one stays without one.
        if (summary.GetTotalTimerTime() is { } t)
            summary.SetTimerTimeWithinElapsedTime(t);
    }

    /// <summary>
    /// Keeps the timer time within 0 and the elapsed time; with no elapsed time, only the lower
    /// bound applies. E.g. timer 700 with elapsed 600 becomes 600, and -5 becomes 0.
    /// </summary>
    public static void SetTimerTimeWithinElapsedTime(this ISummaryMesg summary, float timer)
    {
        var nonnegativeTimer = Math.Max(timer, 0f);
        summary.SetTotalTimerTime(summary.GetTotalElapsedTime() is { } e
            ? Math.Min(nonnegativeTimer, e)
            : nonnegativeTimer);
    }

    /// <summary>Sets this summary's sport (and sub-sport) only when it has none of its own.</summary>
    public static void SetSportIfMissing(this ISummaryMesg summary, (Sport, SubSport?)? sport)
    {
        // A sport already present is never overwritten, and a null suggestion changes nothing.
        if (summary.GetSport() is not null || sport is null) return;
        summary.SetSport(sport.Value.Item1);
        summary.SetSubSport(sport.Value.Item2);
    }
}
