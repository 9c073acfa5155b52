/*
 * Removes the contiguous records at indexes first to last from a FIT file and repairs what
 * depended on them, mutating and returning the same FitFile. Apply first snapshots every lap and
 * session overlapping the cut, with its surviving records and pre-cut measures. It then deletes
 * records, HRV and length messages, rebases later distances and relocates or drops events. Next it
 * either inserts a stop/start timer pair or shifts later timestamps. Finally it recomputes each
 * surviving span's totals and re-sums activity timer time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dynastream.Fit;
using static GalroVex.Model.DateTimes;
using DateTime = System.DateTime;

namespace GalroVex.Data.Fit.Edits;

public class RemoveRecordsEdit : IGalroVex
{
    FitFile fit;
    int first;
    int last;
    AfterCut after;

    public RemoveRecordsEdit(FitFile fit, int first, int last, AfterCut after) =>
        (this.fit, this.first, this.last, this.after) = (fit, first, last, after);

    /// <summary>
    /// Requires an in-bounds, ordered range that leaves at least two records; e.g. 10 records with
    /// first=3, last=9 removes 7 and leaves 3.
    /// </summary>
    public static bool CanRemove(FitFile fit, int first, int last) =>
        first >= 0 && first <= last && last < fit.Records.Count && fit.Records.Count - (last - first + 1) >= 2;

    public FitFile Apply()
    {
        IReadOnlyList<RecordMesg> records = fit.Records;

        // A null neighbour means the cut touches the file's start or end, and that choice drives
        // distance rebasing, event handling and the gap step below.
        RecordMesg? preRecord = first > 0 ? records[first - 1] : null;
        RecordMesg? postRecord = last < records.Count - 1 ? records[last + 1] : null;
        DateTime cutStart = fit.Records[first].InstantOfTime();
        DateTime cutEnd = fit.Records[last].InstantOfTime();
        HashSet<RecordMesg> removed = records.Skip(first).Take(last - first + 1).ToHashSet();
        // Captured before anything is deleted, so each span's Measures still see the original
        // pause events and timestamps. SetTotals later compares these against the post-edit
        // measures.
        List<Span> spans = fit.Laps.Cast<IDurationOfTime>().Concat(fit.Sessions)
                              .Where(m => m.Start() <= cutEnd && m.End() >= cutStart)
                              .Select(m => new Span((Mesg)m,
                                                    GetRecordsBetween(m.Start(), m.End())
                                                        .Where(r => !removed.Contains(r)).ToList(),
                                                    m.Start() >= cutStart,
                                                    m.End() <= cutEnd,
                                                    Measure(m)))
                              .ToList();

        // With a preceding record, later records lose the distance covered from it to the last
        // removed record: pre at 1000 m and last at 1500 m subtracts 500. A cut at the file start
        // instead subtracts postRecord's own distance, bringing it to zero.
        double distanceReduction = preRecord != null
                                       ? records[last].GetDistance().GetValueOrDefault() -
                                         preRecord.GetDistance().GetValueOrDefault()
                                       : postRecord?.GetDistance().GetValueOrDefault() ?? 0.0;
        // Taken before removal because the indexes shift once records are deleted.
        List<RecordMesg> after = records.Skip(last + 1).ToList();

        // Must run before RemoveAll, because RemoveHrv locates the first removed record in the
        // message sequence.
        RemoveHrv(records[first], postRecord);
        fit.RemoveAll(removed);
        RemoveLengths(cutStart, cutEnd);

        foreach (RecordMesg record in after.Where(m => m.GetDistance() != null)) {
            record.SetDistance((float)(record.GetDistance()!.Value - distanceReduction));
        }

        MoveOrRemoveEvents(preRecord, postRecord, cutStart, cutEnd);

        // Laps whose every record was cut are passed to ReplaceLaps with no replacement. Sessions
        // in the same state are only dropped from further processing.
        foreach (Span span in spans.Where(s => s.Records.Count == 0)) {
            if (span.Mesg is LapMesg lap) {
                fit.ReplaceLaps([lap], []);
            }
        }

        spans = spans.Where(s => s.Records.Count > 0).ToList();

        foreach (Span s in spans) {
            MoveBoundariesOutOfCut(s, postRecord);
        }

        // Gap handling applies only to an interior cut. Pause brackets the hole with StopAll at
        // preRecord and Start at postRecord. CloseGap passes cutStart minus postRecord's time,
        // e.g. -301 s when the cut starts at 10:00:00 and postRecord is at 10:05:01.
        if (preRecord != null && postRecord != null) {
            switch (this.after) {
                case AfterCut.Pause:
                    EventMesg pause = CreateTimerEvent(preRecord.InstantOfTime(), EventType.StopAll);
                    fit.InsertAfter(preRecord, pause);
                    fit.InsertAfter(pause, CreateTimerEvent(postRecord.InstantOfTime(), EventType.Start));
                    break;

                case AfterCut.CloseGap:
                    fit.ShiftTimestamps(cutStart - postRecord.InstantOfTime(), postRecord.InstantOfTime());
                    break;
            }
        }

        // Runs after the gap step so Measure sees the inserted pause events or shifted times.
        foreach (Span s in spans) {
            SetTotals(s);
        }

        foreach (ActivityMesg activity in fit.Get<ActivityMesg>().Where(a => a.GetField("TotalTimerTime") != null)) {
            activity.SetTotalTimerTime(fit.Sessions.Sum(s => s.GetTotalTimerTime() ?? 0f));
        }

        return fit;
    }

    /// <summary>
    /// A cut at either end moves its events onto the one existing neighbour. An interior cut has
    /// both neighbours, leaves destination null and deletes them.
    /// </summary>
    void MoveOrRemoveEvents(RecordMesg? before, RecordMesg? next, DateTime cutStart, DateTime cutEnd)
    {
        foreach (EventMesg @event in fit.Get<EventMesg>()
                                        .Where(e => e.InstantOfTime() >= cutStart && e.InstantOfTime() <= cutEnd)) {
            RecordMesg? destination = before == null ? next : next == null ? before : null;
            if (destination == null) {
                fit.Remove(@event);
            }
            else {
                @event.SetTimestamp(destination.GetTimestamp());
            }
        }
    }

    /// <summary>
    /// Walks the messages in file order and removes HRV messages from the first removed record up
    /// to, but not including, the next kept record. With no next record it removes them to the end.
    /// </summary>
    void RemoveHrv(RecordMesg firstRemoved, RecordMesg? next)
    {
        List<Mesg> mesgsInOrder = fit.Events.OfType<MesgEventArgs>().Select(e => e.mesg).ToList();
        int endOfHrv = next == null ? mesgsInOrder.Count : mesgsInOrder.IndexOf(next);
        fit.RemoveAll(mesgsInOrder.Take(endOfHrv)
                                       .Skip(mesgsInOrder.IndexOf(firstRemoved))
                                       .Where(m => m.Num == MesgNum.Hrv)
            );
    }

    void RemoveLengths(DateTime cutStart, DateTime cutEnd)
    {
        List<LengthMesg> lengths = fit.Get<LengthMesg>();
        // Nothing to do unless some length starts inside the cut window.
        if (!lengths.Any(l => l.GetStartTime()?.GetDateTime() is { } t && t >= cutStart && t <= cutEnd)) { return; }

        // Each lap's removed lengths are found through its FirstLengthIndex/NumLengths range,
        // evaluated before any length is deleted.
        Dictionary<LapMesg, List<LengthMesg>> removedByLap = fit.Get<LapMesg>().ToDictionary(lap => lap,
            lap => GetLengths(lap, lengths)
                .Where(l => l.GetStartTime()?.GetDateTime() is { } t && t >= cutStart && t <= cutEnd)
                .ToList()
            );

        foreach (SessionMesg session in fit.Sessions) {
            // A session's counts drop by the removed lengths of the laps that start within it.
            List<LengthMesg> removed = GetLaps(session).SelectMany(l => removedByLap[l]).ToList();
            SubtractLengths(session, removed);
        }

        foreach ((LapMesg lap, List<LengthMesg> removed) in removedByLap) {
            SubtractLengths(lap, removed);

            if (lap.GetFirstLengthIndex() is { } first) {
                // Shifts the lap's first index down by the number of removed lengths before it;
                // index 5 with two removed among 0–4 becomes 3.
                lap.SetFirstLengthIndex((ushort)(first - lengths.Take(first).Count(l => l.GetStartTime()?.GetDateTime() is
                                                                                            { } t && t >= cutStart &&
                                                                                            t <= cutEnd)));
            }
        }

        fit.RemoveAll(lengths.Where(l => l.GetStartTime()?.GetDateTime() is { } t && t >= cutStart && t <= cutEnd));

        // Lengths that carry a message index are renumbered to their new positions so indexes stay
        // consistent with the shortened list.
        List<LengthMesg> newLengths = fit.Get<LengthMesg>();
        for (int i = 0; i < newLengths.Count; i++) {
            if (newLengths[i].GetMessageIndex() is not null) {
                newLengths[i].SetMessageIndex((ushort)i);
            }
        }
    }

    static IEnumerable<LengthMesg> GetLengths(LapMesg lap, List<LengthMesg> lengths)
    {
        // A lap missing either field owns no lengths.
        if (lap.GetFirstLengthIndex() is not { } first || lap.GetNumLengths() is not { } numLengths) {
            return [];
        }

        return lengths.Skip(first).Take(numLengths);
    }

    static void SubtractLengths(Mesg lapOrSession, IReadOnlyCollection<LengthMesg> removed)
    {
        Subtract(lapOrSession, "NumLengths", removed.Count);
        Subtract(lapOrSession, "NumActiveLengths", removed.Count(l => l.GetLengthType() == LengthType.Active));
    }

    static void Subtract(Mesg mesg, string field, int count)
    {
        if (mesg.GetFieldValue(field) is { } value) {
            // Clamps at zero and leaves an absent field untouched.
            mesg.SetFieldValue(field, (ushort)Math.Max(0, Convert.ToInt32(value) - count));
        }
    }

    /// <summary>
    /// A lap belongs to a session when it starts in the half-open range from the session start to
    /// its end.
    /// </summary>
    List<LapMesg> GetLaps(SessionMesg session) =>
        fit.Get<LapMesg>().Where(l => l.Start() >= session.Start() && l.Start() < session.End()).ToList();

    static EventMesg CreateTimerEvent(DateTime at, EventType type)
    {
        var timerEvent = new EventMesg();
        timerEvent.SetTimestamp(new Dynastream.Fit.DateTime(at));
        timerEvent.SetEvent(Event.Timer);
        timerEvent.SetEventType(type);
        return timerEvent;
    }

    List<RecordMesg> GetRecordsBetween(DateTime start, DateTime end) =>
        fit.Records.Where(r => r.InstantOfTime() >= start && r.InstantOfTime() <= end).ToList();

    /// <summary>
    /// Produces two views of a duration: wall-clock elapsed and elapsed minus pauses for the span
    /// itself, plus lap sums for sessions that have laps.
    /// </summary>
    Measures Measure(IDurationOfTime duration)
    {
        DateTime start = duration.Start();
        DateTime end = duration.End();

        var bySpan = new Times((end - start).TotalSeconds, (end - start - SumPausedTime(start, end)).TotalSeconds);

        Times? byLaps = duration is SessionMesg session && GetLaps(session) is { } laps && laps.Count > 0
                            ? new Times(laps.Sum(l => l.GetTotalElapsedTime() ?? 0f),
                                        laps.Sum(l => l.GetTotalTimerTime() ?? 0f)
                                )
                            : null;

        return new Measures(bySpan, byLaps);
    }

    /// <summary>
    /// A boundary inside the cut moves to the first surviving record for the start. The end moves
    /// to the next kept record, or to the last surviving record at the file end.
    /// </summary>
    static void MoveBoundariesOutOfCut(Span span, RecordMesg? next)
    {
        (Mesg mesg, List<RecordMesg> records, bool startsInCut, bool endsInCut, _) = span;

        IDurationOfTime durationOfTime = (IDurationOfTime)mesg;
        if (startsInCut) {
            durationOfTime.SetStartTime(records[0].GetTimestamp());
        }

        if (endsInCut) {
            durationOfTime.SetTimestamp(next?.GetTimestamp() ?? records[^1].GetTimestamp());
        }
    }

    /// <summary>
    /// Adjusts stored times by the measured change rather than replacing them: stored timer 3600 s
    /// with before 3600 and after 3300 gives 3300. Lap sums are used only when both snapshots have
    /// them. Other totals come from a lap rebuilt from the surviving records.
    /// </summary>
    void SetTotals(Span span)
    {
        (Mesg mesg, List<RecordMesg> records, _, _, Measures measures) = span;

        IDurationOfTime durationOfTime = (IDurationOfTime)mesg;
        DateTime start = durationOfTime.Start();
        DateTime end = durationOfTime.End();

        Measures interval = Measure(durationOfTime);
        (Times before, Times after) = measures.ByLaps != null && interval.ByLaps != null
                                          ? (measures.ByLaps, interval.ByLaps)
                                          : (measures.BySpan, interval.BySpan);

        float? elapsedSeconds = (mesg as ISummaryMesg)?.GetTotalElapsedTime();
        float? timerSeconds = (mesg as ISummaryMesg)?.GetTotalTimerTime();

        LapMesg total = ActivityBuilder.ReconstructLap(records, start, end);
        total.SetTotalElapsedTime((float)(elapsedSeconds.GetValueOrDefault() + after.Elapsed - before.Elapsed));
        total.SetTotalTimerTime((float)(timerSeconds.GetValueOrDefault() + after.Timer - before.Timer));
        SummaryTotals.Copy(mesg, records, total, _ => true);
    }

    /// <summary>
    /// Pairs each stop with the following start, keeping the earliest stop when several occur, and
    /// clips the paused interval to the start–end window. Pairs outside the window add nothing, and
    /// a pause never restarted is not counted.
    /// </summary>
    TimeSpan SumPausedTime(DateTime start, DateTime end)
    {
        TimeSpan paused = TimeSpan.Zero;
        DateTime? pausedBy = null;

        foreach (EventMesg timerEvent in fit.GetTimerEvents().OrderBy(e => e.InstantOfTime())) {
            DateTime at = timerEvent.InstantOfTime();

            if (timerEvent.GetEventType() is EventType.Stop or EventType.StopAll or EventType.StopDisable or EventType.StopDisableAll) {
                pausedBy ??= at;
            }
            else if (timerEvent.GetEventType() == EventType.Start && pausedBy != null) {
                DateTime pausedAt = pausedBy.Value;
                TimeSpan interval = PickEarlier(at, end) - PickLater(pausedAt, start);
                paused += interval.Ticks > 0 ? interval : TimeSpan.Zero;
                pausedBy = null;
            }
        }

        return paused;
    }

    /// <summary>
    /// Pre-cut snapshot of one lap or session: its kept records, whether each boundary fell inside
    /// the cut, and its original measures.
    /// </summary>
    sealed record Span(
        Mesg Mesg,
        List<RecordMesg> Records,
        bool StartsInCut,
        bool EndsInCut,
        Measures Measures
        );

    sealed record Times(double Elapsed, double Timer);

    sealed record Measures(Times BySpan, Times? ByLaps);
}
