using Dynastream.Fit;
using GalroVex.Adapters.Fit;
using GalroVex.Model.PoolSwims;

namespace GalroVex.Data.Fit.PoolSwims;

/// <summary>
/// a pool swim lap's time as the watch counted it.
/// </summary>
public static class PoolSwimTimer
{
	/// <summary>
	/// a pool swim lap's time: its source lap's <c>total_timer_time</c> while the lap
	/// still has that source lap's bounds, otherwise the timer time the file records
	/// between the lap's start and end.
	/// </summary>
	public static TimeSpan GetTimerTime(FitFile fit, SwimLap lap)
		=> GetTimerTime(fit, lap, PoolSwimReader.GetLapsInOrder(fit)[lap.SourceIndex]);

	/// <summary>
	/// <see cref="GetTimerTime(FitFile,SwimLap)"/> for a caller that already has the
	/// source lap the swim lap was read from.
	/// </summary>
	public static TimeSpan GetTimerTime(FitFile fit, SwimLap lap, LapMesg source)
		=> lap.Start == source.Start() && lap.End == source.GetElapsedEnd()
				? TimeSpan.FromSeconds(source.GetTotalTimerTime() ?? lap.ElapsedTime.TotalSeconds)
				: TimeSpan.FromSeconds(fit.GetTimerSeconds(lap.Start, lap.End));
}
