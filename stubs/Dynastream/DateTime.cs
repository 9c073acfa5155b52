// Stands in for the Garmin FIT SDK (Dynastream.Fit): a FIT date_time, seconds since the FIT
// epoch 1989-12-31T00:00:00 UTC.
namespace Dynastream.Fit
{
    public class DateTime
    {
        private static readonly System.DateTime Epoch = new(1989, 12, 31, 0, 0, 0, System.DateTimeKind.Utc);

        private readonly uint timeStamp_;

        public DateTime(uint timestamp)
        {
            timeStamp_ = timestamp;
        }

        /// <summary>A local or unspecified time is taken as local time and turned to UTC; whole seconds are kept.</summary>
        public DateTime(System.DateTime dateTime)
        {
            timeStamp_ = (uint)((dateTime.ToUniversalTime() - Epoch).Ticks / System.TimeSpan.TicksPerSecond);
        }

        public uint GetTimeStamp()
        {
            return timeStamp_;
        }

        /// <summary>The time in UTC.</summary>
        public System.DateTime GetDateTime()
        {
            return Epoch.AddSeconds(timeStamp_);
        }
    }
}
