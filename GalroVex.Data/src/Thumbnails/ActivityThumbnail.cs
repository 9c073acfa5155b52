/*
 * Builds the small line drawings for one activity (route, heart rate, lap times, pace or speed)
 * from either a parsed FIT file or a track. Both sources are first turned into ThumbnailSample and
 * LapSpan lists, then passed to Create. Create builds each thumbnail on its own and leaves it null
 * when there is too little data. It then asks ThumbnailFallback for a substitute, based on the
 * sport and on the pace and lap thumbnails. Routes are thinned with Simplify. Heart-rate and pace
 * lines plot seconds since the first timed sample against the value, and are averaged into time
 * buckets when they have more than MaxPoints points.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dynastream.Fit;
using DateTime = System.DateTime;
using GalroVex.Data.Fit;
using GalroVex.Data.Tracks;
using GalroVex.Model;
using GalroVex.Model.Extensions;

namespace GalroVex.Data.Thumbnails;

/// <summary>
/// All thumbnails that can be drawn for one activity, plus the one to show when the requested kind has no data.
/// </summary>
public sealed record ActivityThumbnail
{
    /// <summary>
    /// Upper bound on points per line, shared by Simplify and the time-bucket averaging.
    /// </summary>
    public const int MaxPoints = 100;

    public Thumbnail.GpsTrack? GpsTrack { get; }
    public Thumbnail.HeartRate? HeartRate { get; }
    public Thumbnail.LapTimes? LapTimes { get; }
    public Thumbnail.PaceSpeed? PaceSpeed { get; }
    public Thumbnail? Fallback { get; }

    private ActivityThumbnail(
        Thumbnail.GpsTrack? gpsTrack,
        Thumbnail.HeartRate? heartRate,
        Thumbnail.LapTimes? lapTimes,
        Thumbnail.PaceSpeed? paceSpeed,
        Thumbnail? fallback)
    {
        GpsTrack = gpsTrack;
        HeartRate = heartRate;
        LapTimes = lapTimes;
        PaceSpeed = paceSpeed;
        Fallback = fallback;
    }

    /// <summary>
    /// None always gives null, even when Fallback is set; any other kind with no data gives
    /// Fallback instead.
    /// </summary>
    public Thumbnail? Choose(ThumbnailType type) =>
        type == ThumbnailType.None ? null : Find(type) ?? Fallback;

    private Thumbnail? Find(ThumbnailType type) => type switch
    {
        ThumbnailType.GpsTrack => GpsTrack,
        ThumbnailType.HeartRate => HeartRate,
        ThumbnailType.LapTimes => LapTimes,
        ThumbnailType.PaceSpeed => PaceSpeed,
        ThumbnailType.None => null,
        _ => throw new ArgumentOutOfRangeException(nameof(type)),
    };

    public static ActivityThumbnail From(FitFile fit)
    {
        // Only the first session supplies the sport; with no sessions both sport and sub sport
        // become Generic.
        var session = fit.Sessions.FirstOrDefault();

        // A position is built only when both latitude and longitude are present; otherwise each
        // field is kept or left null on its own.
        var samples = fit.Records.Select(r => new ThumbnailSample(
            r.GetTimestamp() is null ? null : r.InstantOfTime(),
            r.GetPositionLat() is int lat && r.GetPositionLong() is int lon
                ? new GeoPoint(lat.ToDegrees(), lon.ToDegrees())
                : null,
            r.GetHeartRate() is byte heartRate ? heartRate : null,
            r.GetEnhancedSpeedOrSpeed() is float speed ? speed : null))
            .ToList();

        var laps = LapSpan.FromLaps(fit.Laps);

        return Create(
            session?.GetSport() ?? Sport.Generic,
            session?.GetSubSport() ?? SubSport.Generic,
            samples,
            laps);
    }

    public static ActivityThumbnail From(Track track)
    {
        var samples = track.Points
            .Select(p => new ThumbnailSample(p.Time, p.Position, p.HeartRate, p.SpeedMetersPerSecond))
            .ToList();

        // Laps without totals, a start time or a duration are dropped; the same duration fills
        // both time arguments and missing meters become 0.
        var laps = track.Sessions
            .SelectMany(s => s.Laps)
            .Select(l => l.Totals)
            .Where(t => t is not null && t.StartTime.HasValue && t.TotalSeconds.HasValue)
            .Select(t => new LapSpan(
                t!.StartTime!.Value,
                TimeSpan.FromSeconds(t.TotalSeconds!.Value),
                TimeSpan.FromSeconds(t.TotalSeconds!.Value),
                t.Meters.GetValueOrDefault()))
            .ToList();

        // Tracks carry no sub sport here, so Generic is always passed.
        return Create(track.Sessions.FirstOrDefault()?.Sport ?? Sport.Generic, SubSport.Generic, samples, laps);
    }

    public static ActivityThumbnail Create(
        Sport sport,
        SubSport subSport,
        IReadOnlyList<ThumbnailSample> samples,
        IReadOnlyList<LapSpan> laps)
    {
        // Lap and pace thumbnails are built first because the fallback choice depends on them.
        var lapTimes = Thumbnail.LapTimes.From(laps);
        var paceSpeed = CreatePaceSpeed(samples);
        return new ActivityThumbnail(
            CreateGpsTrack(samples),
            CreateHeartRate(samples),
            lapTimes,
            paceSpeed,
            ThumbnailFallback.Choose(sport, subSport, paceSpeed, lapTimes));
    }

    /// <summary>Picks <paramref name="max"/> evenly spaced points, always keeping the first and the last.</summary>
    public static IReadOnlyList<ThumbnailPoint> Simplify(IReadOnlyList<ThumbnailPoint> points, int max)
    {
        // Short inputs come back as the same list, unsampled.
        if (points.Count <= max) return points;

        // Index is i*(n-1)/(max-1), computed in long to avoid overflow; for 10 points and max 4
        // this picks indexes 0, 3, 6 and 9.
        return Enumerable.Range(0, max)
            .Select(i => points[(int)((long)i * (points.Count - 1) / (max - 1))])
            .ToList();
    }

    private static Thumbnail.GpsTrack? CreateGpsTrack(IReadOnlyList<ThumbnailSample> samples)
    {
        var positions = samples.Select(s => s.Position).OfType<GeoPoint>().ToList();
        // A route needs at least two fixes, otherwise there is no thumbnail.
        if (positions.Count < 2) return null;

        // A degree of longitude shrinks toward the poles; scale it so the route keeps its shape.
        double eastScale = Math.Cos(positions.Average(p => p.Latitude) * Math.PI / 180);

        // At an average latitude of 60 degrees the scale is 0.5; latitude is negated so northern
        // points get smaller Y.
        var points = positions
            .Select(p => new ThumbnailPoint(p.Longitude * eastScale, -p.Latitude))
            .ToList();

        return new Thumbnail.GpsTrack(Simplify(points, MaxPoints));
    }

    private static Thumbnail.HeartRate? CreateHeartRate(IReadOnlyList<ThumbnailSample> samples)
    {
        // A zero heart rate counts as no reading.
        var line = CreateLine(FindTimed(samples, s => s.BeatsPerMinute > 0 ? s.BeatsPerMinute : null));
        return line is null ? null : new Thumbnail.HeartRate(line);
    }

    private static Thumbnail.PaceSpeed? CreatePaceSpeed(IReadOnlyList<ThumbnailSample> samples)
    {
        var timed = FindTimed(samples, s => s.MetersPerSecond);
        // At least two positive speeds are required, but zero speeds still stay in the drawn line.
        if (timed.Count(s => s.Value > 0) < 2) return null;

        var line = CreateLine(timed);
        return line is null ? null : new Thumbnail.PaceSpeed(line);
    }

    /// <summary>
    /// Keeps samples that have both a time and a value, sorted by time, so CreateLine can take the
    /// first and last as the span.
    /// </summary>
    private static List<(DateTime Time, double Value)> FindTimed(
        IReadOnlyList<ThumbnailSample> samples,
        Func<ThumbnailSample, double?> value) => samples
        .Where(s => s.Time.HasValue && value(s).HasValue)
        .Select(s => (Time: s.Time!.Value, Value: value(s)!.Value))
        .OrderBy(s => s.Time)
        .ToList();

    private static IReadOnlyList<ThumbnailPoint>? CreateLine(List<(DateTime Time, double Value)> samples)
    {
        if (samples.Count < 2) return null;

        var first = samples[0].Time;
        double span = (samples[^1].Time - first).TotalSeconds;
        // All samples sharing one timestamp give a zero span, which has no width to draw.
        if (span <= 0) return null;

        var points = samples
            .Select(s => new ThumbnailPoint((s.Time - first).TotalSeconds, s.Value))
            .ToList();

        // Lines with MaxPoints or fewer points are returned with every point.
        return points.Count > MaxPoints ? AverageIntoBuckets(points, span) : points;
    }

    /// <summary>
    /// Bucket is floor(X/span*100), clamped to 99 so the final point joins the last bucket; with a
    /// 200 s span, a point at 50 s lands in bucket 25. Empty buckets yield no point, so the result
    /// can have fewer than MaxPoints.
    /// </summary>
    private static List<ThumbnailPoint> AverageIntoBuckets(List<ThumbnailPoint> points, double span) => points
        .GroupBy(p => Math.Min(MaxPoints - 1, (int)(p.X / span * MaxPoints)))
        .Select(bucket => new ThumbnailPoint(bucket.Average(p => p.X), bucket.Average(p => p.Y)))
        .ToList();
}
