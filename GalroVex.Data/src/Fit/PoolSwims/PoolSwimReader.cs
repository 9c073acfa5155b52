using System.Collections.Immutable;
using System.Linq;
using Dynastream.Fit;
using DateTime = System.DateTime;
using GalroVex.Adapters.Fit;
using GalroVex.Data.Fit.Edits;
using GalroVex.Model.PoolSwims;
using Units;
using SwimStroke = Dynastream.Fit.SwimStroke;

namespace GalroVex.Data.Fit.PoolSwims;

/// <summary>
/// reads a fit file's record as a pool swim: its lengths, oldest-first, grouped under
/// the laps they fall in.
///
/// the lengths are oldest-first, so a lap's lengths are one contiguous run and
/// <see cref="List{T}.FindLastIndex(Predicate{T})"/> hands each to the latest lap
/// that begins on or before it.
/// </summary>
public static class PoolSwimReader
{
	public static PoolSwimReading Read(FitFile fit)
	{
		var fitLengths = fit.Get<LengthMesg>();
		var session = fit.Sessions.FirstOrDefault();

		// a file that is not a lap swim, or has no lengths at all, is reported as not a pool swim
		// before any check that would call it unreadable.
		if (session == null || session.GetSubSport() != SubSport.LapSwimming || fitLengths.Count == 0)
			return new PoolSwimReading.NotPoolSwim();

		if (fit.Laps.Count == 0)
			return new PoolSwimReading.Unreadable("The swim has no laps. Repair it first.");

		if (Repair.GetPoolLength(fit, fitLengths) is not { } poolLength)
			return new PoolSwimReading.Unreadable(
					"The swim has no pool length, and its lengths have no speed to find it from.");

		// any pool length unit other than statute reads as meters.
		var unit = session.GetPoolLengthUnit() == DisplayMeasure.Statute ? Unit.Yard : Unit.Meters;

		// the position in this start-ordered list becomes each lap's source index, and the timer
		// looks the lap up again through this same ordering, so both must sort the same way.
		var lapMesgs = GetLapsInOrder(fit);

		// Select passes each message's position in the file as the length's index, so the index
		// keeps file order even after sorting by start.
		var lengths = fitLengths
				.Select(ToLength)
				.OrderBy(l => l.Start)
				.ToList();

		// a lap with no lengths in it gets an empty list from the lookup, not a missing key.
		var byLap = lengths.ToLookup(l => FindLap(lapMesgs, l.Start));

		var laps = lapMesgs
				.Select((lap, i) => new SwimLap(lap.Start(), lap.GetElapsedEnd(), byLap[i].ToImmutableList(), i))
				.ToImmutableList();

		var swim = new PoolSwim(PoolLength.FromMeters(poolLength, unit), laps);

		return new PoolSwimReading.Readable(swim, swim);
	}

	/// <summary>
	/// the file's laps ordered by start time.
	/// </summary>
	internal static List<LapMesg> GetLapsInOrder(FitFile fit)
		=> fit.Laps.OrderBy(l => l.Start()).ToList();

	/// <summary>
	/// a length's start and duration as the watch timed it: `total_elapsed_time`, or
	/// `total_timer_time` when that is missing. an idle length reads as a rest.
	/// </summary>
	internal static SwimLength ToLength(LengthMesg mesg, int index)
	{
		// a length with neither start nor timestamp gets the default time, which sorts first and
		// lands in the first lap.
		var start = (mesg.GetStartTime() ?? mesg.GetTimestamp())?.GetDateTime() ?? default;
		// with both times missing the length reads as zero seconds long.
		var elapsedTime = TimeSpan.FromSeconds(mesg.GetTotalElapsedTime() ?? mesg.GetTotalTimerTime() ?? 0);

		return mesg.GetLengthType() == LengthType.Idle
				? new SwimLength.Rest(start, elapsedTime, index)
				: new SwimLength.Active(
						start,
						elapsedTime,
						ToStroke(mesg.GetSwimStroke()),
						mesg.GetTotalStrokes() is { } strokes ? strokes : null,
						index);
	}

	/// <summary>
	/// a length's FIT stroke as the model's stroke; the FIT profile's medley kinds all
	/// read as mixed.
	/// </summary>
	private static Stroke? ToStroke(SwimStroke? stroke)
		=> stroke switch
		{
				SwimStroke.Freestyle => Stroke.Freestyle,
				SwimStroke.Backstroke => Stroke.Backstroke,
				SwimStroke.Breaststroke => Stroke.Breaststroke,
				SwimStroke.Butterfly => Stroke.Butterfly,
				SwimStroke.Drill => Stroke.Drill,
				SwimStroke.Mixed or SwimStroke.Im or SwimStroke.ImByRound or SwimStroke.Rimo => Stroke.Mixed,
				_ => null,
		};

	/// <summary>
	/// a stroke encoded the way the FIT profile defines it.
	/// </summary>
	public static SwimStroke ToSwimStroke(Stroke stroke)
		=> stroke switch
		{
				Stroke.Freestyle => SwimStroke.Freestyle,
				Stroke.Backstroke => SwimStroke.Backstroke,
				Stroke.Breaststroke => SwimStroke.Breaststroke,
				Stroke.Butterfly => SwimStroke.Butterfly,
				Stroke.Drill => SwimStroke.Drill,
				_ => SwimStroke.Mixed,
		};

	// slack for a length stamped a little before the start of the lap it belongs to.
	static readonly TimeSpan StartTolerance = TimeSpan.FromSeconds(1);

	/// <summary>
	/// the lap a length is in: the latest one whose recording began by then, or the
	/// first lap if none did.
	/// </summary>
	private static int FindLap(List<LapMesg> laps, DateTime lengthStart)
		=> Math.Max(laps.FindLastIndex(l => l.Start() <= lengthStart + StartTolerance), 0);
}
