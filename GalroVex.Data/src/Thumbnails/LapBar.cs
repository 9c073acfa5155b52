/*
 * Describes each lap as a bar whose start and end are offsets from the earliest lap's start.
 * Moving bars also keep timer time so a speed can be worked out.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace GalroVex.Data.Thumbnails;

public abstract record LapBar(TimeSpan Start, TimeSpan End, double Meters) {
    public TimeSpan Elapsed => End - Start;

    public const double RestHeightRatio = 0.1;

    public sealed record Moving(TimeSpan Start, TimeSpan End, double Meters, TimeSpan Timer)
        : LapBar(Start, End, Meters) {
        /// <summary>
        /// Dividing by timer time means paused time does not lower the speed; CreateBar builds
        /// Moving only when Timer is positive.
        /// </summary>
        public double MetersPerSecond => Meters / Timer.TotalSeconds;
    }

    public sealed record Rest(TimeSpan Start, TimeSpan End, double Meters)
        : LapBar(Start, End, Meters) {
    }
}
