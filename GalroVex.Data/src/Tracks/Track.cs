/*
 * Immutable records describe a track as sessions made of laps, laps made of segments and segments
 * made of trackpoints. Each level's Points property flattens its children in order, so
 * Track.Points yields every point across all sessions.
 */
using System.Collections.Generic;
using System.Linq;
using Dynastream.Fit;
using GalroVex.Model;
using DateTime = System.DateTime;

namespace GalroVex.Data.Tracks;

public sealed record Track(string? Creator, DateTime? StartHint, IReadOnlyList<TrackSession> Sessions, IReadOnlyList<Recovery> Recoveries) {
  public IEnumerable<Trackpoint> Points => Sessions.SelectMany(s => s.Points);
}

public sealed record TrackSession(Sport Sport, IReadOnlyList<TrackLap> Laps) {
  public IEnumerable<Trackpoint> Points => Laps.SelectMany(l => l.Points);
}

/// <summary>
/// Each segment is its own point list; TrackBuilder only adds non-empty segments.
/// </summary>
public sealed record TrackLap(LapTotals Totals, IReadOnlyList<IReadOnlyList<Trackpoint>> Segments) {
  public IEnumerable<Trackpoint> Points => Segments.SelectMany(s => s);
}

public sealed record LapTotals {
  public DateTime? StartTime { get; init; }
  public double? TotalSeconds { get; init; }
  public double? Meters { get; init; }
  public double? MaxSpeed { get; init; }
  public double? Calories { get; init; }
  public double? AverageHeartRate { get; init; }
  public double? MaxHeartRate { get; init; }
  public Intensity? Intensity { get; init; }
  public LapTrigger? Trigger { get; init; }
  /// <summary>
  /// Shared all-null totals for a lap that is opened implicitly by StartSegment.
  /// </summary>
  public static readonly LapTotals None = new();
}
