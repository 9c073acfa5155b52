/*
 * Builds a one-session manual FIT activity message from start and end times, and derives or checks
 * the local offset between its local and UTC timestamps. An offset counts as plausible only within
 * 14 hours and within a minute of a 15-minute step.
 */
using Dynastream.Fit;

namespace GalroVex.Data.Fit;

internal static class FitActivity
{
    internal static ActivityMesg Reconstruct(System.DateTime startTime, System.DateTime endTime,
        long? localOffset)
    {
        var start = new Dynastream.Fit.DateTime(startTime);
        var end = new Dynastream.Fit.DateTime(endTime);
        var activity = new ActivityMesg();
        // The timestamp must be set first because SetLocalTimestamp derives the local time from
        // it.
        activity.SetTimestamp(end);
        SetLocalTimestamp(activity, localOffset);
        // FIT timestamps are whole seconds, so a one-hour activity gives 3600.
        activity.SetTotalTimerTime((float)(end.GetTimeStamp() - start.GetTimeStamp()));
        activity.SetNumSessions(1);
        activity.SetType(Activity.Manual);
        activity.SetEvent(Event.Activity);
        activity.SetEventType(EventType.Stop);
        return activity;
    }

    internal static void SetLocalTimestamp(ActivityMesg activity, long? localOffset)
    {
        var timestamp = activity.GetTimestampSeconds();
        if (timestamp is uint seconds && localOffset is long offset)
            activity.SetLocalTimestamp((uint)(seconds + offset));
    }

    internal static long? GetPlausibleLocalOffset(this ActivityMesg activity)
    {
        long? offset = GetAnyLocalOffset(activity);
        if (offset is long seconds)
        {
            // The rounded value only gates the result; the raw offset is what gets returned.
            offset = GetNearestPlausibleLocalOffset(seconds);
            if (offset is not null)
                return seconds;
        }

        return null;
    }

    internal static long? GetAnyLocalOffset(ActivityMesg activity)
    {
        if (activity.GetLocalTimestamp() is uint localTimestamp
            && activity.GetTimestampSeconds() is uint timestampSeconds)
        {
            // Widening before subtracting keeps a negative offset, e.g. local 1000 minus UTC 4600
            // gives -3600.
            long offset = localTimestamp - (long)timestampSeconds;
            if (Math.Abs(offset) <= MaxLocalOffset.TotalSeconds)
                return offset;
        }

        return null;
    }

    internal static long? GetNearestPlausibleLocalOffset(double seconds)
    {
        // Example: 19740 s is 21.93 steps, which rounds to 22 and gives 19800; the 60 s gap is
        // within one minute, so 19800 is accepted.
        long roundedOffset = (long)Math.Round(seconds / LocalOffsetStep.TotalSeconds) * (long)LocalOffsetStep.TotalSeconds;

        return Math.Abs(seconds - roundedOffset) <= MaxLocalOffsetMisalignment.TotalSeconds
            && IsPlausibleLocalOffset(roundedOffset)
            ? roundedOffset
            : null;
    }

    internal static bool IsPlausibleLocalOffset(long offset) =>
        Math.Abs(offset) <= MaxLocalOffset.TotalSeconds && offset % LocalOffsetStep.TotalSeconds == 0;

    private static readonly TimeSpan MaxLocalOffset = TimeSpan.FromHours(14);
    private static readonly TimeSpan LocalOffsetStep = TimeSpan.FromMinutes(15);
    private static readonly TimeSpan MaxLocalOffsetMisalignment = TimeSpan.FromMinutes(1);
}
