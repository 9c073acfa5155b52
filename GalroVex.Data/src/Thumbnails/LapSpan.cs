/*
 * Turns FIT lap messages into plain lap spans, keeping their input order. Laps with no start time
 * are dropped, and any missing elapsed time, timer time or distance becomes zero.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dynastream.Fit;
using DateTime = System.DateTime;
using GalroVex.Data.Fit;

namespace GalroVex.Data.Thumbnails;

public readonly record struct LapSpan(DateTime Start, TimeSpan Elapsed, TimeSpan Timer, double Meters) {
    public static List<LapSpan> FromLaps(IEnumerable<LapMesg> laps) {
        // A zero timer time or distance here later makes CreateBar treat the lap as a rest bar.
        return [
            .. laps
                .Where(static lap => lap.GetStartTime() is not null)
                .Select(static lap => new LapSpan(
                    lap.Start(),
                    TimeSpan.FromSeconds(lap.GetTotalElapsedTime() ?? 0),
                    TimeSpan.FromSeconds(lap.GetTotalTimerTime() ?? 0),
                    lap.GetTotalDistance() ?? 0
                )),
        ];
    }
}
