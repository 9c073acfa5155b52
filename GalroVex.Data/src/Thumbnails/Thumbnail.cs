using System;
using System.Collections.Generic;
using System.Linq;

namespace GalroVex.Data.Thumbnails;

public abstract record Thumbnail {
    public sealed record GpsTrack(IReadOnlyList<ThumbnailPoint> Points) : Thumbnail;

    public sealed record HeartRate(IReadOnlyList<ThumbnailPoint> Points) : Thumbnail;

    public sealed record PaceSpeed(IReadOnlyList<ThumbnailPoint> Points) : Thumbnail;

    /// <remarks>
    /// A rest lap may still have a real average moving speed recorded by the FIT file,
    /// so drawing decisions are based on start time, elapsed time, timer time, and distance
    /// rather than trusting any reported speed. The relative max is used for heights.
    /// </remarks>
    public sealed record LapTimes(DateTime Start, IReadOnlyList<LapBar> Bars) : Thumbnail {
        private double MaxMetersPerSecond {
            get {
                // This is zero when no lap is moving, and rest laps are then drawn at full height.
                return Bars
                    .OfType<LapBar.Moving>()
                    .Select(b => b.MetersPerSecond)
                    .DefaultIfEmpty(0)
                    .Max();
            }
        }
        public static LapTimes? From(IReadOnlyList<LapSpan> laps) {
            if (laps.Count == 0) {
                return null;
            }

            // Laps are sorted by start so that offsets never go negative. For example, laps
            // starting at 10:05 and 10:00 give offsets of 5 minutes and 0.
            var sortedLaps = laps.OrderBy(l => l.Start).ToList();
            var first = sortedLaps[0].Start;

            return new(first, sortedLaps.Select(l => CreateBar(l, first)).ToList());
        }
        public bool IsDrawnAsRest(LapBar bar) => bar is LapBar.Rest && MaxMetersPerSecond > 0;

        /// <remarks>The result is always between 0 and 1.</remarks>
        public double GetHeightRatio(LapBar bar) {
            return bar switch {
                LapBar.Moving moving => moving.MetersPerSecond / MaxMetersPerSecond,
                _ when IsDrawnAsRest(bar) => LapBar.RestHeightRatio,
                _ => 1.0,
            };
        }

        private static LapBar CreateBar(LapSpan lap, DateTime first) {
            var timeStart = (lap.Start - first);
            var timeEnd = timeStart + lap.Elapsed;
            // A lap needs both distance and timer time to be moving, which keeps the speed
            // division away from zero.
            var isMoving = lap.Meters > 0 && lap.Timer > TimeSpan.Zero;

            return isMoving ? new LapBar.Moving(timeStart, timeEnd, lap.Meters, lap.Timer)
                            : new LapBar.Rest(timeStart, timeEnd, lap.Meters);
        }
    }
}
