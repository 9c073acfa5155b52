/*
 * Assembles the session, lap, segment and point hierarchy from a stream of start, set and end
 * calls. Each Start call first closes whatever is open at its level. Missing parents are opened
 * implicitly: a point starts a segment, a segment starts a lap with LapTotals.None, and a lap
 * starts a Generic session. End calls cascade downward, and empty segments, laps and sessions are
 * dropped. Finish closes everything and returns the sessions.
 */
using System;
using System.Collections.Generic;
using Dynastream.Fit;

namespace GalroVex.Data.Tracks;

internal sealed class TrackBuilder {
  private Sport? _sport;
  private List<TrackLap>? _laps;
  private LapTotals? _totals;
  private List<IReadOnlyList<Trackpoint>>? _segments;
  private List<Trackpoint>? _segment;
  private Trackpoint? _point;
  private readonly List<TrackSession> _sessions = [];

  public bool InPoint => _point is not null;
  public bool InLap => _totals is not null;

  public void StartSession(Sport sport) {
    EndSession();
    _sport = sport;
    _laps = [];
  }

  public void SetSport(Sport sport) => _sport = sport;

  public void StartLap(LapTotals totals) {
    EndLap();
    if (_laps is null) StartSession(Sport.Generic);
    _totals = totals;
    _segments = [];
  }

  public void SetTotals(Func<LapTotals, LapTotals> set) {
    if (_totals is not null) _totals = set(_totals);
  }

  public void StartSegment() {
    EndSegment();
    if (_segments is null) StartLap(LapTotals.None);
    _segment = [];
  }

  public void StartPoint() {
    if (_segment is null) StartSegment();
    _point = new Trackpoint();
  }

  public void SetPoint(Func<Trackpoint, Trackpoint> set) {
    if (_point is not null) _point = set(_point);
  }

  public void EndPoint() {
    if (_point is null) return;
    // StartPoint always opens a segment before creating the point, so _segment is set here.
    _segment!.Add(_point);
    _point = null;
  }

  public void EndSegment() {
    // A point still open when its segment ends is discarded rather than added.
    _point = null;
    if (_segment is null) return;
    if (_segment.Count > 0) _segments!.Add(_segment);
    _segment = null;
  }

  public void EndLap() {
    EndSegment();
    if (_totals is null) return;
    if (_segments!.Count > 0) _laps!.Add(new TrackLap(_totals, _segments));
    _totals = null;
    _segments = null;
  }

  public void EndSession() {
    EndLap();
    if (_laps is null) return;
    if (_laps.Count > 0) _sessions.Add(new TrackSession(_sport.GetValueOrDefault(), _laps));
    _laps = null;
    _sport = null;
  }

  public IReadOnlyList<TrackSession> Finish() {
    EndSession();
    return _sessions;
  }
}
