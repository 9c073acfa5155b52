/*
 * Parses an activity's start-time text into a UTC DateTime, or returns default when the text
 * cannot be parsed.
 */
using System;

namespace GalroVex.Model.Strava
{
    public static class StravaActivityExtensions
    {
        public static DateTime GetStartTime(this StravaActivity act)
        {
            if (DateTime.TryParse(act.StartTime, out var time))
                return time.ToUniversalTime();
            return default;
        }
    }
}
