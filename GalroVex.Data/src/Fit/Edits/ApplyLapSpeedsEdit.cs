/*
 * Rewrites a FIT file's speeds and distances so each listed lap runs at its given target speed.
 * Records are matched to laps by time and given a per-record target. The targets are smoothed
 * across lap boundaries, then integrated over record timestamps into cumulative record distances,
 * lap totals and a session total. The passed FitFile is changed in place and also returned.
 */
using GalroVex.Model.Workouts;
using Units;

namespace GalroVex.Data.Fit.Edits;

public class ApplyLapSpeedsEdit(
        FitFile fit,
        Dictionary<int, Speed> lapSpeeds,
        int resolution = 100,
        int transitionWidth = 0,
        Action<int, int>? handleProgress = null) : IGalroVex
{
    public FitFile Apply()
    {
        // With nothing to change or no session to update, the file comes back untouched; this
        // guard also keeps lapSpeeds non-empty for the MaxBy at the end.
        if (!lapSpeeds.Any() || !fit.Records.Any() || !fit.Sessions.Any())
            return fit;

        var lapIndexByRecord = MapLapIndices(fit.Records, fit.Laps);
        var rawSpeeds = ComputeTargetSpeeds(fit.Records, lapIndexByRecord, lapSpeeds);
        var smoothedSpeeds = Smooth(rawSpeeds, transitionWidth);

        WriteRecordSpeedsAndDistances(fit, lapIndexByRecord, smoothedSpeeds, lapSpeeds, resolution, handleProgress);

        return fit;
    }

    /// <summary>
    /// Centered moving average of the per-record targets over halfWidth
    /// records on each side, with indexes clamped at the ends, so a change
    /// in target speed ramps across a lap boundary instead of stepping.
    /// </summary>
    public static double[] Smooth(IReadOnlyList<double> values, int halfWidth)
    {
        var n = values.Count;
        var smoothed = new double[n];

        if (halfWidth <= 0)
        {
            for (var i = 0; i < n; i++)
                smoothed[i] = values[i];
            return smoothed;
        }

        // Clamping repeats the end values, so the divisor stays the full window size. Example:
        // values [1, 1, 4] with halfWidth 1 give [1, 2, 3].
        var windowSize = 2 * halfWidth + 1;

        for (var i = 0; i < n; i++)
        {
            double sum = 0;

            for (var offset = -halfWidth; offset <= halfWidth; offset++)
            {
                var idx = Math.Clamp(i + offset, 0, n - 1);
                sum += values[idx];
            }

            smoothed[i] = sum / windowSize;
        }

        return smoothed;
    }

    /// <summary>
    /// Walks records and laps together in one pass, which relies on both being in time order; the
    /// lap pointer only moves forward, so a record before the current lap's start gets -1 rather
    /// than an earlier lap.
    /// </summary>
    static int[] MapLapIndices(IReadOnlyList<Dynastream.Fit.RecordMesg> records, IReadOnlyList<Dynastream.Fit.LapMesg> laps)
    {
        var lapIndexByRecord = new int[records.Count];
        var lapPointer = 0;

        for (var i = 0; i < records.Count; i++)
        {
            var time = records[i].InstantOfTime();

            while (lapPointer < laps.Count && laps[lapPointer].End() < time)
                lapPointer++;

            lapIndexByRecord[i] = (lapPointer < laps.Count && laps[lapPointer].Start() <= time)
                ? lapPointer
                : -1; // record falls outside every lap
        }

        return lapIndexByRecord;
    }

    /// <summary>
    /// The unsmoothed per-record target speed (m/s): the lap's target
    /// speed, or the record's own speed where it falls outside any lap.
    /// </summary>
    static double[] ComputeTargetSpeeds(
        IReadOnlyList<Dynastream.Fit.RecordMesg> records,
        int[] lapIndexByRecord,
        IReadOnlyDictionary<int, Speed> lapSpeeds)
    {
        var targets = new double[records.Count];

        for (var i = 0; i < records.Count; i++)
        {
            var lapIndex = lapIndexByRecord[i];

            // Records outside any lap, or in laps without a target, keep their own enhanced speed,
            // or 0 when it is unset.
            targets[i] = (lapIndex >= 0 && lapSpeeds.TryGetValue(lapIndex, out var speed))
                ? speed.Convert(Unit.MetersPerSecond).Value
                : records[i].GetEnhancedSpeed().GetValueOrDefault();
        }

        return targets;
    }

    static void WriteRecordSpeedsAndDistances(
        FitFile fit,
        int[] lapIndexByRecord,
        double[] speedByRecord,
        Dictionary<int, Speed> lapSpeeds,
        int resolution,
        Action<int, int>? handleProgress)
    {
        var records = fit.Records;
        var laps = fit.Laps;
        var sessions = fit.Sessions;

        // Every key must be a valid index into the laps list.
        foreach (var i in lapSpeeds.Keys)
            laps[i].Apply(lapSpeeds[i]);

        var distance = new Distance { Unit = Unit.Meters };
        var distanceByLap = Enumerable.Range(0, laps.Count).Select(_ => new Distance { Unit = Unit.Meters }).ToList();
        // Starting at the first record's time makes its elapsed time zero, so the first record's
        // distance is 0.
        var timeReference = records.First().InstantOfTime();

        for (var i = 0; i < records.Count; i++)
        {
            // resolution must be non-zero, since the modulo would throw otherwise.
            if (i % resolution == 0)
                handleProgress?.Invoke(i, records.Count);

            var record = records[i];
            var speed = speedByRecord[i];
            var lapIndex = lapIndexByRecord[i];

            // distance = speed * time difference from previous timestamp
            var currentTime = record.InstantOfTime();
            var elapsedSeconds = (currentTime - timeReference).TotalSeconds;
            timeReference = currentTime;

            // Each record's speed covers the interval since the previous record: 3 m/s over a 2 s
            // gap adds 6 m. Records outside laps add to the total only.
            var distDelta = speed * elapsedSeconds;
            distance.Value += distDelta;

            if (lapIndex >= 0)
                distanceByLap[lapIndex].Value += distDelta;

            record.SetDistance((float)distance.Meters());
            record.SetEnhancedSpeed((float)speed);
        }

        for (var i = 0; i < laps.Count; i++)
            laps[i].SetTotalDistance((float)distanceByLap[i].Meters());

        if (sessions.FirstOrDefault() is not { } session)
            return;

        // The session gets the integrated total and the lap speed with the largest Value.
        session.Apply(distance, lapSpeeds.Values.MaxBy(s => s.Value)!);
    }
}
