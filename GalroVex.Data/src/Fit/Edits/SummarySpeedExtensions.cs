using Dynastream.Fit;
using GalroVex.Model.Workouts;
using Units;

namespace GalroVex.Data.Fit.Edits
{
    /// <summary>Writes target speeds and distances into laps and sessions.</summary>
    public static class SummarySpeedExtensions
    {
        /// <summary>The lap's average speed becomes <paramref name="speed"/>.</summary>
        public static void Apply(this LapMesg lap, Speed speed)
        {
            var metersPerSecond = (float)speed.Convert(Unit.MetersPerSecond).Value;
            lap.SetEnhancedAvgSpeed(metersPerSecond);
            lap.SetAvgSpeed(metersPerSecond);
        }

        /// <summary>
        /// The session covers <paramref name="distance"/>, at that distance over its timer time on
        /// average and at <paramref name="maxSpeed"/> at most.
        /// </summary>
        public static void Apply(this SessionMesg session, Distance distance, Speed maxSpeed)
        {
            var meters = distance.Meters();
            session.SetTotalDistance((float)meters);
            if (session.GetTotalTimerTime() is float timer && timer > 0)
            {
                session.SetFieldValue("EnhancedAvgSpeed", meters / timer);
                session.SetFieldValue("AvgSpeed", meters / timer);
            }

            var metersPerSecond = maxSpeed.Convert(Unit.MetersPerSecond).Value;
            session.SetFieldValue("EnhancedMaxSpeed", metersPerSecond);
            session.SetFieldValue("MaxSpeed", metersPerSecond);
        }
    }
}
