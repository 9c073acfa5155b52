using System.Collections.Generic;
using Dynastream.Fit;

namespace GalroVex.Data.Thumbnails
{
	/// <summary>
	/// Decides whether an activity's thumbnail is more meaningful as a
	/// speed/pace chart than as a lap-time bar chart.
	/// </summary>
	public static class ThumbnailFallback
	{
		/// <summary>
		/// Lap times are the default; the speed/pace chart is used only when the sport moves and
		/// the sub-sport is not stationary.
		/// </summary>
		public static Thumbnail? Choose(Sport sport, SubSport subSport, Thumbnail.PaceSpeed? paceSpeed, Thumbnail.LapTimes? lapTimes)
		{
			if (!IsSpeedUseful(sport, subSport))
				return lapTimes;

			// A moving activity without speeds (a TCX or GPX track) shows its lap times rather than
			// nothing.
			return (Thumbnail?)paceSpeed ?? lapTimes;
		}

		private static bool IsSpeedUseful(Sport sport, SubSport subSport)
		{
			// A moving sport with a stationary sub-sport, such as running on a treadmill, still
			// gets lap times because its track has no real ground speed.
			return MovingSports.Contains(sport) && !StationarySubSports.Contains(subSport);
		}

		private static readonly HashSet<Sport> MovingSports = new HashSet<Sport>
		{
			Sport.Running, Sport.Cycling, Sport.EBiking, Sport.Walking,
			Sport.Hiking, Sport.Mountaineering, Sport.Snowshoeing, Sport.Swimming,
			Sport.Rowing, Sport.Paddling, Sport.Kayaking, Sport.StandUpPaddleboarding,
			Sport.Rafting, Sport.CrossCountrySkiing, Sport.AlpineSkiing, Sport.Snowboarding,
			Sport.InlineSkating, Sport.IceSkating, Sport.WheelchairPushWalk, Sport.WheelchairPushRun,
		};

		/// <summary>
		/// Lap swimming is listed here, so pool swims chart lap times while other swims chart
		/// speed.
		/// </summary>
		private static readonly HashSet<SubSport> StationarySubSports = new HashSet<SubSport>
		{
			SubSport.Treadmill, SubSport.Spin, SubSport.IndoorCycling,
			SubSport.IndoorRowing, SubSport.Elliptical, SubSport.StairClimbing, SubSport.LapSwimming,
			SubSport.IndoorSkiing, SubSport.IndoorWalking, SubSport.IndoorRunning, SubSport.IndoorClimbing,
			SubSport.VirtualActivity, SubSport.IndoorWheelchairWalk, SubSport.IndoorWheelchairRun, SubSport.IndoorHandCycling,
		};
	}
}
