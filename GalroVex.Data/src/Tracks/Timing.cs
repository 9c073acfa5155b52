namespace GalroVex.Data.Tracks;

/// <summary>
/// How a track's timestamps are invented. A GPS file may carry each point's speed, so its time can be
/// integrated from the speeds (`FromSpeed`). A file with no speeds needs another recipe: `FromDuration`
/// spreads `Total` over the points in proportion to their cumulative distance, `FromPace` uses a
/// constant time per km, and `FixedInterval` a constant period between points.
/// </summary>
public abstract record Timing
{
    /// <summary>
    /// These are the recipe families offered to a caller; FromDuration and FromPace both fall under
    /// Distance.
    /// </summary>
    public enum Kind { Speed, Distance, Interval }

    /// <summary>Derive the times from the speeds recorded in the file.</summary>
    public sealed record FromSpeed : Timing;

    /// <param name="Total">The whole run's length; the points are spread over
    ///   it in proportion to their cumulative distance.</param>
    public sealed record FromDuration(TimeSpan Total) : Timing;

    /// <param name="PerKm">Average time per km.</param>
    public sealed record FromPace(TimeSpan PerKm) : Timing;

    /// <param name="Every">A constant period between consecutive points.</param>
    public sealed record FixedInterval(TimeSpan Every) : Timing;

    /// <summary>What can fill this track in, in order: speed, then distance, then interval.</summary>
    public static IReadOnlyList<Kind> GetOffered(Track track)
    {
        var offered = new List<Kind>();
        // Speed is offered only if at least one point has a positive speed.
        if (track.Points.Any(p => p.SpeedMetersPerSecond > 0)) offered.Add(Kind.Speed);
        if (TrackConverter.GetTotalMeters(track) > 0) offered.Add(Kind.Distance);
        // Interval is always offered, so the list is never empty.
        offered.Add(Kind.Interval);
        return offered;
    }

    /// <summary>
    /// The track with timestamps invented from <paramref name="timing"/> and <paramref name="start"/>.
    /// Lap-level timestamps are cleared so they can't disagree with the invented points.
    /// </summary>
    public static Track AddTimestamps(Track track, DateTime start, Timing timing)
    {
        // Distances are added first because every recipe except FixedInterval reads
        // DistanceMeters.
        var points = TrackConverter.AddDistances(track).Points.ToList();
        TimeSpan[] offsets = timing switch
        {
            FromSpeed => TimeBySpeed(points),
            FromDuration d => TimeByDistance(points,
                                             TrackConverter.GetTotalMeters(track) is var meters and > 0 ? d.Total / meters : (TimeSpan?)null,
                                             d.Total),
            FromPace p => TimeByDistance(points, p.PerKm / 1000.0, null),
            FixedInterval f => points.Select((_, i) => f.Every * i).ToArray(),
            _ => throw new ArgumentOutOfRangeException(nameof(timing)),
        };

        // The offsets are indexed in the order of the AddDistances points, so Filter's index must
        // follow the same order.
        var withTimes = TrackConverter.Filter(track, (p, i) => p with { Time = start + offsets[i] });
        return withTimes with
        {
            Sessions = withTimes.Sessions.Select(s => s with
            {
                Laps = s.Laps.Select(l => l with { Totals = l.Totals with { StartTime = null, TotalSeconds = null } }).ToList(),
            }).ToList(),
        };
    }

    /// <summary>With a time per meter, each point sits at its cumulative distance times that pace;
    /// otherwise the points are spread evenly over `total`, or — with no total — one second apart.</summary>
    private static TimeSpan[] TimeByDistance(List<Trackpoint> points, TimeSpan? perMeter, TimeSpan? total)
    {
        // A point with no distance is placed at offset zero.
        if (perMeter is { } pace) return points.Select(p => pace * (p.DistanceMeters ?? 0)).ToArray();
        // With a single point the step is 1 s, but that point sits at 0 anyway; a 10 min total
        // over 11 points gives 60 s steps.
        var step = total is { } t && points.Count > 1 ? t / (points.Count - 1) : TimeSpan.FromSeconds(1);
        return points.Select((_, i) => step * i).ToArray();
    }

    /// <summary>First point = first instant, then each step covers the distance to the next point at
    /// the last known recorded speed. Steps with no known speed or no distance take one second.</summary>
    private static TimeSpan[] TimeBySpeed(List<Trackpoint> points)
    {
        var offsets = new TimeSpan[points.Count];
        double? speed = null;
        for (var i = 1; i < points.Count; i++)
        {
            var prev = points[i - 1];
            // A point with a missing or zero speed keeps the last known speed, so brief dropouts
            // don't stall the clock.
            if (prev.SpeedMetersPerSecond is > 0 and var v) speed = v;
            double? delta = points[i].DistanceMeters is { } a && prev.DistanceMeters is { } b ? a - b : null;
            // For example, 50 m at 4 m/s gives 12.5 s. A negative delta would move the time
            // backwards.
            TimeSpan step = speed is { } s && delta is { } d ? TimeSpan.FromSeconds(d / s) : TimeSpan.FromSeconds(1);
            offsets[i] = offsets[i - 1] + step;
        }
        return offsets;
    }
}
