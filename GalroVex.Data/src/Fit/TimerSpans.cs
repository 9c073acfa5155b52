/*
 * Turns a FIT file's timer start and stop events into the spans when the timer was running,
 * bounded by the first and last records. SumRunningTime then measures how much of such spans falls
 * inside a given window.
 */
using Dynastream.Fit;
using GalroVex.Model;
using DateTime = System.DateTime;

namespace GalroVex.Data.Fit;

public static class TimerSpans
{
    public static bool IsStop(EventType? type) => type switch
    {
        EventType.Stop or EventType.StopDisable or EventType.StopAll or EventType.StopDisableAll => true,
        _ => false,
    };

    /// <summary>The spans during which the timer was running.</summary>
    public static IReadOnlyList<(DateTime From, DateTime To)> FindRunningSpans(this FitFile fit)
    {
        if (fit.Records.Count is 0) return [];

        var spans = new List<(DateTime From, DateTime To)>();
        var from = fit.Records[0].InstantOfTime();
        // The timer counts as running from the first record until a stop event says otherwise.
        var moving = true;

        foreach (var e in fit.GetTimerEvents().Where(e => e.GetTimestamp() is not null).OrderBy(e => e.InstantOfTime()))
        {
            var instant = e.InstantOfTime();
            if (e.GetEventType() is EventType.Start && !moving)
            {
                // Taking the later of the two keeps a start event that comes before the first
                // record from opening a span before that record.
                from = DateTimes.PickLater(instant, from);
                moving = true;
            }
            else if (IsStop(e.GetEventType()) && moving)
            {
                // A stop at or before the span start adds no span, but the timer still counts as
                // stopped.
                if (instant > from) spans.Add((from, instant));
                moving = false;
            }
        }

        var end = fit.Records[^1].InstantOfTime();
        // A span that was never closed runs to the last record.
        if (moving && end >= from) spans.Add((from, end));

        return spans;
    }

    /// <summary>Time the activity spent within <c>[from, to)</c> of the given spans.</summary>
    public static TimeSpan SumRunningTime(
        IReadOnlyList<(DateTime From, DateTime To)> running,
        DateTime from,
        DateTime to) =>
        running.Select(s => DateTimes.PickEarlier(s.To, to) - DateTimes.PickLater(s.From, from))
            .Where(overlap => overlap > TimeSpan.Zero)
            .Aggregate(TimeSpan.Zero, (sum, overlap) => sum + overlap);
}
