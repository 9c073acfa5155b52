/*
 * Builds a new Activity from a Strava activity and returns it together with the Strava numeric id.
 * The new Activity records Strava as its origin and links back to that id.
 */
using System;

using Units;

namespace GalroVex.Model.Strava
{
    public static class StravaActivityMapper
    {
        public static (long, Activity) MapActivity(StravaActivity act)
        {
            // Every call makes a new GUID, so mapping the same Strava activity twice gives two
            // different Activity ids.
            var id = $"{Guid.NewGuid()}";
            var startTime = act.GetStartTime();
            var activity = new Activity()
            {
                Id = id,
                Origin = new ActivityOrigin.Download(OnlineSite.Strava),
                Links = [new ActivityLink(OnlineSite.Strava, act.Id)],
                Name = act.Name,
                Description = act.Description,
                Type = act.Type,
                DeviceName = "unknown",
                StartTime = startTime,
                Duration = (long)act.ElapsedTimeRaw,
                Distance = new Quantity(act.DistanceRaw, Unit.Meters),
            };

            return (act.Id, activity);
        }
    }
}
