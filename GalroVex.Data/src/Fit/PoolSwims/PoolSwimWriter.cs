/*
 * Rebuilds a pool swim file from an edited swim model, working on a copy so the original file is
 * left as it was. Write first checks that the model's source indexes fit the original file, then
 * returns an unchanged copy if the model still equals what the file reads as. Otherwise it
 * regroups lap messages and rebuilds all length messages in order. It then refreshes the first
 * session's totals and the heart-rate records' distances. The private helpers write fields either
 * only where they already exist or remove them when the model has no value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dynastream.Fit;
using GalroVex.Model;
using GalroVex.Model.PoolSwims;
using PoolSwim = GalroVex.Model.PoolSwims.PoolSwim;

namespace GalroVex.Data.Fit.PoolSwims;

/// <summary>
/// Writes a pool swim model back into a file that was originally read as a pool swim.
/// </summary>
public static class PoolSwimWriter
{
    /// <summary>
    /// Applies <paramref name="swim" /> to a copy of the original file.
    /// The original is never changed. If the model was not changed, the written
    /// file is an unchanged copy of the original file.
    /// </summary>
    public static Result<FitFile, string> Write(FitFile original, PoolSwim swim)
    {
        // Also yields the model as last read from the file, which later tells which laps, lengths
        // and pool settings were edited.
        if (PoolSwimReader.Read(original) is not PoolSwimReading.Readable { Saved: var saved })
            return "The file is not a pool swim.";

        var lapMesgs = PoolSwimReader.GetLapsInOrder(original);
        var lengthMesgs = original.Get<LengthMesg>();
        // Length source indexes may be null for lengths added in the model, but lap source indexes
        // must always point at an existing lap message.
        if (!swim.Laps.All(l => l.SourceIndex >= 0 && l.SourceIndex < lapMesgs.Count) ||
            !swim.Lengths.All(l => l.SourceIndex is not { } index || index >= 0 && index < lengthMesgs.Count))
            return "The swim was not read from this file.";

        var copy = new FitFile(original);
        if (saved.Equals(swim))
            return copy;

        // Pairs each original message with its copy by position and by reference, so original lap
        // messages can be mapped to their copies.
        var copies = original.Messages.Zip(copy.Messages,
                (old, @new) => (old, @new))
            .ToDictionary(x => x.old, x => x.@new, ReferenceEqualityComparer.Instance);
        var oldLaps = saved.Laps.ToDictionary(l => l.SourceIndex);
        var poolChanged = swim.Pool != saved.Pool;

        // All length messages are rebuilt below, so the copy starts with none.
        copy.RemoveAll(copy.Get<LengthMesg>());
        // Running sums of length counts give each lap's first length index. For laps with 3, 2 and
        // 4 lengths this is [0, 3, 5, 9].
        var firstIndexes = swim.Laps.Select(l => l.Lengths.Count).Aggregate(
            new List<int> { 0 }, (acc, n) => [.. acc, acc[^1] + n]);

        var laps = new List<(LapMesg Target, SwimLap Lap)>();
        var lapIndex = 0;
        // Several model laps may share one source lap when a lap was split; each group replaces
        // that one lap message.
        foreach (var group in swim.Laps.GroupBy(l => l.SourceIndex))
        {
            var target = (LapMesg)copies[lapMesgs[group.Key]];
            var old = oldLaps[group.Key];
            var split = group.ToList();
            // An untouched, unsplit lap keeps its message and gets only its first length index,
            // and only if the field exists.
            if (!poolChanged && split is [{ } whole] && whole.Equals(old))
            {
                SetIfPresent(target, LapMesg.FieldDefNum.FirstLengthIndex, (ushort)firstIndexes[lapIndex++]);
                laps.Add((target, split[0]));
                continue;
            }

            // Each part starts as a copy of the source lap, and its times are rewritten only when
            // its start or end differs from the saved lap.
            var lapsInOrder = split.Select(p => FillLap(copy, new(target), target, p, swim.Pool,
                (ushort)firstIndexes[lapIndex++], p.Start != old.Start || p.End != old.End)).ToList();
            copy.ReplaceLaps([target], lapsInOrder);
            laps.AddRange(lapsInOrder.Zip(split));
        }

        ushort lengthIndex = 0;
        // Inserting at the lap's current index puts each length before its lap, after the lengths
        // already inserted, so lengths stay in order and get consecutive message indexes.
        foreach (var (lap, model) in laps)
        foreach (var length in model.Lengths)
            copy.InsertEvents(copy.IndexOf(lap),
                BuildLength(length, lengthMesgs, lengthIndex++, swim.Pool, poolChanged));

        UpdateSession(copy, swim, laps.Select(w => w.Target).ToList(), poolChanged);
        UpdateRecordDistances(copy, swim);
        return copy;
    }

    private static LengthMesg BuildLength(SwimLength length, List<LengthMesg> sources, ushort index,
        PoolLength pool, bool poolChanged)
    {
        // A length read from the file starts from its source message; a new length starts empty.
        var mesg = length.SourceIndex is { } sourceIndex ? new(sources[sourceIndex]) : new LengthMesg();
        mesg.SetMessageIndex(index);
        // With the pool unchanged and the source still reading as the same length, the copied
        // fields are kept as they are.
        if (!poolChanged && length.SourceIndex is { } sourceInLength &&
            PoolSwimReader.ToLength(sources[sourceInLength], sourceInLength) == length)
            return mesg;
        mesg.SetStartTime(new(length.Start));
        mesg.SetTimestamp(new(length.End));
        mesg.SetTotalElapsedTime((float)length.Duration.TotalSeconds);
        mesg.SetTotalTimerTime((float)length.Duration.TotalSeconds);
        mesg.SetEvent(Event.Length);
        mesg.SetEventType(EventType.Stop);
        switch (length)
        {
            case SwimLength.Active active:
                mesg.SetLengthType(LengthType.Active);
                mesg.SetAvgSpeed((float)active.GetSpeed(pool));
                SetOrRemove(mesg, LengthMesg.FieldDefNum.TotalStrokes, active.StrokeCount is { } strokes
                    ? (ushort)strokes
                    : null);
                // Cadence is strokes per minute: 18 strokes in 30 seconds gives 36. A zero
                // duration leaves the field removed.
                SetOrRemove(mesg, LengthMesg.FieldDefNum.AvgSwimmingCadence, active.StrokeCount is { } strokeCount &&
                    active.Duration > TimeSpan.Zero
                    ? (byte)Math.Round(strokeCount * 60 / active.Duration.TotalSeconds)
                    : null);
                SetOrRemove(mesg, LengthMesg.FieldDefNum.SwimStroke,
                    active.Stroke is { } stroke ? (byte)PoolSwimReader.ToSwimStroke(stroke) : null);
                break;
            // Rest lengths lose every active-only field, so no stale speed or stroke data stays
            // behind.
            case SwimLength.Rest:
                mesg.SetLengthType(LengthType.Idle);
                SetOrRemove(mesg, LengthMesg.FieldDefNum.AvgSpeed, null);
                SetOrRemove(mesg, LengthMesg.FieldDefNum.TotalStrokes, null);
                SetOrRemove(mesg, LengthMesg.FieldDefNum.AvgSwimmingCadence, null);
                SetOrRemove(mesg, LengthMesg.FieldDefNum.SwimStroke, null);
                break;
        }

        return mesg;
    }

    private static LapMesg FillLap(
        FitFile fit, LapMesg mesg, LapMesg source, SwimLap lap, PoolLength pool,
        ushort firstLengthIndex, bool timesChanged)
    {
        mesg.SetFirstLengthIndex(firstLengthIndex);
        if (timesChanged)
        {
            mesg.SetStartTime(new(lap.Start));
            mesg.SetTimestamp(new(lap.End));
            mesg.SetTotalElapsedTime((float)lap.ElapsedTime.TotalSeconds);
            // Timer time is taken from the file between the lap's start and end, not from the
            // model's elapsed time.
            mesg.SetTotalTimerTime(fit.GetTimerSeconds(lap.Start, lap.End));
        }

        var active = lap.ActiveLengths.ToList();
        var distance = lap.GetDistanceMeters(pool);
        var timer = PoolSwimTimer.GetTimerTime(fit, lap, source).TotalSeconds;
        var duration = active.Sum(a => a.Duration.TotalSeconds);
        mesg.SetNumLengths((ushort)lap.Lengths.Count);
        mesg.SetNumActiveLengths((ushort)active.Count);
        mesg.SetTotalDistance((float)distance);
        // Average speed uses the lap's timer time; maximum speed is the fastest active length, or
        // 0 when the lap has none.
        SetSpeeds(mesg, timer > 0 ? distance / timer : 0, active.Select(a => a.GetSpeed(pool)).DefaultIfEmpty(0).Max());
        if (lap.StrokeCount is { } strokeCount)
        {
            mesg.SetTotalStrokes((uint)strokeCount);
            // Cadence is only updated when the lap already had it, using active swim time: 40
            // strokes over 50 seconds gives 48.
            if (mesg.GetAvgCadence() is not null && duration > 0)
                mesg.SetAvgCadence((byte)Math.Round(strokeCount * 60 / duration));
        }
        else
        {
            SetOrRemove(mesg, LapMesg.FieldDefNum.TotalCycles, null);
            SetOrRemove(mesg, LapMesg.FieldDefNum.AvgCadence, null);
        }

        if (lap.Stroke is { } stroke)
            mesg.SetSwimStroke(PoolSwimReader.ToSwimStroke(stroke));
        else
            SetOrRemove(mesg, LapMesg.FieldDefNum.SwimStroke, null);
        return mesg;
    }

    private static void UpdateSession(FitFile fit, PoolSwim swim, List<LapMesg> laps, bool poolChanged)
    {
        // Only the first session is updated; a file with no session is left without one.
        if (fit.Sessions.FirstOrDefault() is not { } session)
            return;
        var mesg = new SessionMesg(session);
        var distance = swim.DistanceMeters;
        // Only laps with active lengths count toward session time, so rest laps do not lower the
        // average speed.
        var seconds = laps.Where(l => l.GetNumActiveLengths() > 0).Sum(l => (double)(l.GetTotalTimerTime() ?? 0));
        if (poolChanged)
        {
            mesg.SetPoolLength((float)swim.Pool.Meters);
            // Yards map to Statute and every other unit to Metric.
            mesg.SetPoolLengthUnit(swim.Pool.Unit == Units.Unit.Yard ? DisplayMeasure.Statute : DisplayMeasure.Metric);
        }

        SetIfPresent(mesg, SessionMesg.FieldDefNum.NumLengths, (ushort)laps.Sum(l => l.GetNumLengths() ?? 0));
        SetIfPresent(mesg, SessionMesg.FieldDefNum.NumActiveLengths,
            (ushort)laps.Sum(l => l.GetNumActiveLengths() ?? 0));
        SetIfPresent(mesg, SessionMesg.FieldDefNum.TotalDistance, (float)distance);
        // Total cycles are only written when some lap has strokes, so a swim with no stroke data
        // keeps whatever the session had.
        if (laps.Any(l => l.GetTotalStrokes() is not null))
            SetIfPresent(mesg, SessionMesg.FieldDefNum.TotalCycles,
                (uint)laps.Sum(l => (long)(l.GetTotalStrokes() ?? 0)));
        SetSpeeds(mesg, seconds > 0 ? distance / seconds : 0,
            swim.ActiveLengths.Select(a => a.GetSpeed(swim.Pool)).DefaultIfEmpty(0).Max());
        // The edited session replaces the old one at the same position.
        var index = fit.IndexOf(session);
        fit.Remove(session);
        fit.InsertEvents(index, mesg);
    }

    private static void UpdateRecordDistances(FitFile fit, PoolSwim swim)
    {
        var ends = swim.ActiveLengths.Select(a => a.End).Order().ToList();
        // Only records with a heart rate above 0 are updated. Each gets the distance of the active
        // lengths ended by then: in a 25 m pool, 3 ended lengths give 75 m.
        foreach (var record in fit.Records.Where(r => r.GetHeartRate() > 0))
        {
            var at = record.InstantOfTime();
            var lengths = ends.TakeWhile(e => e <= at).Count();
            record.SetDistance((float)(lengths * swim.Pool.Meters));
        }
    }

    private static void SetSpeeds(Mesg mesg, double avg, double max)
    {
        // Fields are set by name, so the same code serves lap and session messages.
        var old = mesg.GetField("AvgSpeed") is not null;
        var enhanced = mesg.GetField("EnhancedAvgSpeed") is not null;
        if (old)
        {
            mesg.SetFieldValue("AvgSpeed", (float)avg);
            mesg.SetFieldValue("MaxSpeed", (float)max);
        }

        // The enhanced speed fields are written when they exist or when the message has no legacy
        // speed, so a message with neither gets the enhanced ones.
        if (enhanced || !old)
        {
            mesg.SetFieldValue("EnhancedAvgSpeed", (float)avg);
            mesg.SetFieldValue("EnhancedMaxSpeed", (float)max);
        }
    }

    private static void SetIfPresent(Mesg mesg, byte field, object value)
    {
        // Fields the message does not already have are not added.
        if (mesg.GetField(field) is not null)
            mesg.SetFieldValue(field, value);
    }

    private static void SetOrRemove(Mesg mesg, byte field, object? value)
    {
        if (value is not null)
        {
            mesg.SetFieldValue(field, value);
            return;
        }

        // A null value removes the field if it exists, so no old value stays behind.
        if (mesg.GetField(field) is { } existing)
            mesg.RemoveField(existing);
    }
}
