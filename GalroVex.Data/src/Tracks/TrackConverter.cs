/*
 * Converts a Track into a FIT activity and back again. Going out, ConvertToFit rejects tracks with
 * no timestamps at all. It then fills in running distances and interpolated times, both through
 * Filter, and MapFitFile writes the records interleaved with timer events, followed by the laps,
 * sessions and activity mesg. Coming in, ConvertToTrack drops untimed records, sorts the rest into
 * sessions and laps by start-time ranges, and splits each lap into segments wherever a timer start
 * follows a stop. Filter maps points in track order and prunes empty containers, and MapFitFile
 * depends on that pruning when it reads the first and last record of each segment and session.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Units;
using Dynastream.Fit;
using GalroVex.Model;
using GalroVex.Data.Fit;
using DateTime = System.DateTime;

namespace GalroVex.Data.Tracks
{
    /// <summary>
    /// Converts between the interchange <see cref="Track"/> model and the FIT <see cref="FitFile"/>
    /// model, including synthesizing bookkeeping values that the interchange formats drop: cumulative
    /// distance, per-point times for untimed files, and the lap/session/event mesgs.
    /// </summary>
    public static class TrackConverter
    {
        /// <summary>
        /// The remaining 30 of the 0–100 progress range is reported while the built mesgs are added
        /// to the FitFile.
        /// </summary>
        private const double MappingShare = 70;  // of the conversion's reported progress, spent on mapping points

        //
        // Mapping to FIT
        //
        public static Result<FitConversion, TrackFailure> ConvertToFit(Track track, IProgress<double> progress = null)
        {
            // An empty track also fails here, because Any is false when there are no points.
            // Because this check passes, FillTimes keeps at least one point, which MapFitFile
            // needs for First() and Last().
            if (!track.Points.Any(p => p.Time != null))
                return new TrackFailure.NoTimestamps(track);

            // Distances must be filled in first, because FillTimes uses them to place untimed
            // points between timed neighbours.
            var filled = FillTimes(AddDistances(track));

            // Points that had no timed neighbour on one side are dropped by FillTimes, and their
            // count is reported as an extra recovery next to those the track already carried.
            IReadOnlyList<Recovery> recoveries = filled.Untimed > 0
                ? [.. track.Recoveries, new Recovery.UntimedPointsLeftOut(filled.Untimed)]
                : track.Recoveries;

            return new FitConversion(MapFitFile(filled.Track, progress), recoveries);
        }

        internal static Track AddDistances(Track track)
        {
            // When no point has either a distance or a position, there is nothing to accumulate,
            // so the track is returned unchanged rather than stamped with zeros.
            if (track.Points.All(p => !p.DistanceMeters.HasValue) && !track.Points.Any(p => p.Position.HasValue))
                return track;

            // Both total and previous are captured by the lambda. This works only because Filter
            // calls it exactly once per point, in track order.
            double total = 0;
            GeoPoint? previous = null;

            return Filter(track, (p, _) =>
            {
                // A recorded distance replaces the running total, and later positions add to it.
                // Example: A at 0 m, B 100 m from A, C recorded as 500, D 50 m from B. If C has no
                // position, previous stays at B, so D gets 550.
                if (p.DistanceMeters is { } meters)
                    total = meters;
                else if (previous is { } from && p.Position is { } to)
                    total += from.GetGreatCircleMeters(to);

                // A point without a position neither moves previous nor adds distance, so the next
                // positioned point measures from the last known position.
                if (p.Position is { } position)
                    previous = position;

                // Every point leaves with a distance: the current total, which is 0 before the
                // first measurable step.
                return p with { DistanceMeters = total };
            });
        }

        /// <summary>
        /// Gives 0 for a track with no points, or when AddDistances returned it untouched because
        /// it had no distances or positions.
        /// </summary>
        internal static double GetTotalMeters(Track track) =>
            AddDistances(track).Points.LastOrDefault()?.DistanceMeters ?? 0;

        // Untimed points between two timed ones get times interpolated by distance, or evenly
        // without distances; untimed points at either end are left out.
        private static (Track Track, int Untimed) FillTimes(Track track)
        {
            // The times array is indexed the same way as points, and that index is later matched
            // to Filter's running index. Both must therefore visit points in the same order.
            List<Trackpoint> points = track.Points.ToList();
            DateTime?[] times = points.Select(p => p.Time).ToArray();
            List<int> timed = Enumerable.Range(0, points.Count).Where(i => times[i].HasValue).ToList();

            // Only neighbouring timed points with at least one untimed point between them produce
            // work. Pairs that are directly adjacent need nothing filled.
            foreach (var (from, to) in timed.Zip(timed.Skip(1)).Where(pair => pair.Second - pair.First > 1))
            {
                DateTime start = times[from].Value;
                TimeSpan span = times[to].Value - start;
                // A missing distance at either end counts as 0. The interpolation then only takes
                // the distance route if toMeters still ends up greater than fromMeters.
                double fromMeters = points[from].DistanceMeters ?? 0;
                double toMeters = points[to].DistanceMeters ?? 0;

                for (int i = from + 1; i < to; i++)
                {
                    // Example: from=2 at 10:00:00, to=5 at 10:00:30, distances 100 and 400 m. A
                    // point at 250 m gets fraction 0.5, giving 10:00:15. Without usable distances,
                    // index 3 gets 1/3, giving 10:00:10. A point with no distance uses fromMeters,
                    // giving fraction 0 and the start time.
                    double fraction = toMeters > fromMeters
                        ? ((points[i].DistanceMeters ?? fromMeters) - fromMeters) / (toMeters - fromMeters)
                        : (double)(i - from) / (to - from);
                    // The clamp keeps points whose distance lies outside the two ends from getting
                    // times outside the span.
                    times[i] = start + span * Math.Clamp(fraction, 0, 1);
                }
            }

            // Returning null drops the points that are still untimed, which are the ones before
            // the first or after the last timed point.
            Track filled = Filter(track, (p, i) => times[i] is { } time ? p with { Time = time } : null);
            // Counts the untimed points after interpolation, so the result equals the number of
            // points Filter just dropped.
            return (filled, times.Count(t => !t.HasValue));
        }

        private static FitFile MapFitFile(Track track, IProgress<double> progress)
        {
            RangeProgress mapped = new RangeProgress(progress, 0, MappingShare);
            RangeProgress built = new RangeProgress(progress, MappingShare, 100);
            int pointCount = track.Points.Count();
            int mappedCount = 0;

            // Every point is timed after FillTimes, so Value is safe here. Truncating keeps the
            // file and device timestamps in the same whole seconds as the records.
            DateTime start = Truncate(track.Points.First().Time.Value);
            DateTime end = Truncate(track.Points.Last().Time.Value);

            FileIdMesg fileId = new FileIdMesg();
            fileId.SetType(Dynastream.Fit.File.Activity);
            fileId.SetManufacturer(Manufacturer.Development);
            fileId.SetTimeCreated(new Dynastream.Fit.DateTime(start));

            DeviceInfoMesg deviceInfo = new DeviceInfoMesg();
            deviceInfo.SetTimestamp(new Dynastream.Fit.DateTime(start));
            deviceInfo.SetDeviceIndex(0);  // device_type == 0 is the creator of the file
            deviceInfo.SetManufacturer(Manufacturer.Development);
            if (!string.IsNullOrWhiteSpace(track.Creator))
                deviceInfo.SetProductName(track.Creator);

            List<Mesg> mesgs = [fileId, deviceInfo];
            List<LapMesg> laps = new List<LapMesg>();
            List<SessionMesg> sessions = new List<SessionMesg>();

            // Every segment, lap and session reaching this loop holds at least one point, because
            // FillTimes passed the track through Filter. The [0] and [^1] lookups below depend on
            // that.
            for (int sessionIndex = 0; sessionIndex < track.Sessions.Count; sessionIndex++)
            {
                TrackSession session = track.Sessions[sessionIndex];
                List<RecordMesg> sessionRecords = new List<RecordMesg>();
                List<LapMesg> sessionLaps = new List<LapMesg>();

                bool lastSession = sessionIndex == track.Sessions.Count - 1;

                foreach (TrackLap lap in session.Laps)
                {
                    List<RecordMesg> lapRecords = new List<RecordMesg>();
                    // Adds up only the time inside each segment, not the gaps between them.
                    // Example: segments 10:00–10:05 and 10:07–10:10 give 480 s. It is used only
                    // when the lap totals lack their own time.
                    float lapTimer = 0;

                    foreach (var segment in lap.Segments)
                    {
                        var segRecords = segment.Select(p =>
                        {
                            var record = MapRecordMesg(p);
                            ++mappedCount;
                            mapped.Report(mappedCount, pointCount);
                            return record;
                        }).ToList();

                        // A segment is first when nothing has been recorded yet in this session.
                        // The first segment of a later lap in the same session is not first and
                        // has empty lapRecords, so it emits no event and the timer runs on across
                        // lap boundaries.
                        bool first = sessionRecords.Count == 0;

                        // a further segment within a lap stops the timer and starts it again
                        if (!first && lapRecords.Count > 0)
                            mesgs.Add(CreateTimerEvent(lapRecords[^1].InstantOfTime(), EventType.Stop));
                        // Emits Start at the beginning of each session, and after the Stop above
                        // for each further segment within a lap.
                        if (first || lapRecords.Count > 0)
                            mesgs.Add(CreateTimerEvent(segRecords[0].InstantOfTime(), EventType.Start));

                        // Records go into mesgs straight after their events, so events and records
                        // stay interleaved in time order.
                        mesgs.AddRange(segRecords);
                        lapRecords.AddRange(segRecords);
                        sessionRecords.AddRange(segRecords);
                        lapTimer += (float)(segRecords[^1].InstantOfTime() - segRecords[0].InstantOfTime()).TotalSeconds;
                    }

                    sessionLaps.Add(MapLapMesg(lap.Totals, lapRecords, session.Sport, lapTimer));
                }

                // Each session closes with Stop. The final one closes with StopAll, and the next
                // session reopens the timer with its own Start.
                mesgs.Add(CreateTimerEvent(sessionRecords[^1].InstantOfTime(),
                    lastSession ? EventType.StopAll : EventType.Stop));

                SessionMesg sessionMesg = ActivityBuilder.MapSessionMesg(sessionLaps);
                sessionMesg.SetSport(session.Sport);
                sessionMesg.SetMessageIndex((ushort)sessionIndex);
                // Laps still holds only earlier sessions' laps here, so its count is the global
                // index of this session's first lap.
                sessionMesg.SetFirstLapIndex((ushort)laps.Count);
                sessionMesg.SetNumLaps((ushort)sessionLaps.Count);

                laps.AddRange(sessionLaps);
                sessions.Add(sessionMesg);
            }

            // Lap indices are global across sessions, so they are assigned only once every lap has
            // been collected.
            for (int i = 0; i < laps.Count; i++)
                laps[i].SetMessageIndex((ushort)i);

            mesgs.AddRange(laps);
            mesgs.AddRange(sessions);

            // The offset is taken at the end time using the machine's local time zone, not any
            // zone stored in the track.
            long localOffset = (long)TimeZoneInfo.Local.GetUtcOffset(end).TotalSeconds;
            ActivityMesg activityMesg = FitActivity.Reconstruct(start, end, localOffset);
            activityMesg.SetNumSessions((ushort)sessions.Count);
            // Missing session timer times count as 0 in the activity total.
            activityMesg.SetTotalTimerTime(sessions.Sum(s => s.GetTotalTimerTime() ?? 0));
            mesgs.Add(activityMesg);

            FitFile fit = new FitFile();
            for (int i = 0; i < mesgs.Count; i++)
            {
                fit.Add(mesgs[i]);
                built.Report(i + 1, mesgs.Count);
            }

            return fit;
        }

        private static Dynastream.Fit.RecordMesg MapRecordMesg(Trackpoint p)
        {
            Dynastream.Fit.RecordMesg record = new Dynastream.Fit.RecordMesg();
            // Record times are truncated to whole seconds the same way as start and end.
            record.SetTimestamp(new Dynastream.Fit.DateTime(Truncate(p.Time!.Value)));

            foreach (TrackpointRecordField field in TrackpointRecordFields.All)
                field.ToRecord(record, p);

            return record;
        }

        private static Dynastream.Fit.LapMesg MapLapMesg(LapTotals totals, List<RecordMesg> lapRecords,
            Dynastream.Fit.Sport sport, float timer)
        {
            // The lap is rebuilt from its records first. The explicit totals below then override
            // the derived values where the track supplies them.
            Dynastream.Fit.LapMesg lap = ActivityBuilder.ReconstructLap(lapRecords, lapRecords[0].InstantOfTime(), lapRecords[^1].InstantOfTime());
            lap.SetSport(sport);

            lap.SetTotalTimerTime((float?)totals.TotalSeconds ?? timer);
            if (totals.Meters is { } meters)
                lap.SetTotalDistance((float)meters);
            if (totals.MaxSpeed is { } maxSpeed)
            {
                lap.SetEnhancedMaxSpeed((float)maxSpeed);
                // Writes the same value to both the enhanced and the plain max-speed fields.
                lap.SetMaxSpeed((float)maxSpeed);  // keep it in sync
            }
            if (totals.Calories is { } calories)
                lap.SetTotalCalories((ushort)Math.Clamp(calories, 0, ushort.MaxValue - 1));
            if (totals.AverageHeartRate is { } average)
                lap.SetAvgHeartRate((byte)Math.Clamp(average, 0, byte.MaxValue - 1));
            if (totals.MaxHeartRate is { } max)
                lap.SetMaxHeartRate((byte)Math.Clamp(max, 0, byte.MaxValue - 1));
            if (totals.Intensity is { } intensity)
                lap.SetIntensity(intensity);
            if (totals.Trigger is { } trigger)
                lap.SetLapTrigger(trigger);

            return lap;
        }

        private static Dynastream.Fit.EventMesg CreateTimerEvent(DateTime at, Dynastream.Fit.EventType type)
        {
            Dynastream.Fit.EventMesg evt = new Dynastream.Fit.EventMesg();
            evt.SetTimestamp(new Dynastream.Fit.DateTime(at));
            evt.SetEvent(Dynastream.Fit.Event.Timer);
            evt.SetEventType(type);
            return evt;
        }

        // FIT timestamps carry whole seconds; truncate the interchange times to match.
        private static DateTime Truncate(DateTime t) => new DateTime(t.Ticks - t.Ticks % TimeSpan.TicksPerSecond, DateTimeKind.Utc);

        //
        // Mapping from FIT
        //
        public static Track ConvertToTrack(FitFile fit, bool byLap = true)
        {
            // Records without a timestamp can't be placed in any session, lap or segment, so they
            // are dropped.
            var records = fit.Records.Where(r => r.GetTimestamp() != null).ToList();

            var resumes = FindResumes(fit, records);

            // Sessions and laps without a start time are ignored. The rest are sorted so that each
            // one's range ends where the next begins.
            var sessions = fit.Sessions.Where(s => s.GetStartTime() != null).OrderBy(s => s.Start()).ToList();
            var laps = fit.Laps.Where(l => l.GetStartTime() != null).OrderBy(l => l.Start()).ToList();
            List<TrackSession> trackSessions = new List<TrackSession>();

            // Runs at least once, so a file with no session mesgs still yields one session
            // covering all records, with a Generic sport.
            for (int count = Math.Max(1, sessions.Count), i = 0; i < count; i++)
            {
                SessionMesg? session = sessions.ElementAtOrDefault(i);

                // The first range starts at MinValue and the last ends at MaxValue. Records before
                // the first session's start, or after the last, still land in the first or last
                // session.
                var from = i == 0 ? DateTime.MinValue : sessions[i].Start();
                var to = i + 1 < sessions.Count ? sessions[i + 1].Start() : DateTime.MaxValue;

                List<RecordMesg> sessionRecords = records.Where(r => r.InstantOfTime() >= from && r.InstantOfTime() < to).ToList();
                // A session with no records in its range is skipped entirely rather than producing
                // an empty session.
                if (sessionRecords.Count == 0)
                    continue;

                // When byLap is false, the empty list makes SplitByLaps return all of the
                // session's records as one lap without totals.
                List<LapMesg> sessionLaps = byLap
                    ? laps.Where(l => l.Start() >= from && l.Start() < to).ToList()
                    : [];

                List<TrackLap> trackLaps = SplitByLaps(sessionRecords, sessionLaps)
                    .Select(pair => new TrackLap(MapLapTotals(pair.Message),
                        SplitIntoSegments(pair.Records, resumes)))
                    .ToList();

                trackSessions.Add(new TrackSession(session?.GetSport() ?? Dynastream.Fit.Sport.Generic, trackLaps));
            }

            // The creator name is read from the device with index 0, matching how MapFitFile
            // writes it.
            DeviceInfoMesg? deviceInfo = fit.Get<DeviceInfoMesg>().FirstOrDefault(d => d.GetDeviceIndex() == 0);

            // The FIT side has no recoveries to report, so the list is empty.
            return new Track(deviceInfo?.GetProductNameAsString(), fit.GetStartTime(), trackSessions, Array.Empty<Recovery>());
        }

        // An activity without laps becomes a single lap without totals.
        private static IEnumerable<(LapMesg? Message, List<RecordMesg> Records)> SplitByLaps(
            List<RecordMesg> records, List<LapMesg> laps)
        {
            if (laps.Count == 0)
            {
                yield return (null, records);
                yield break;
            }

            for (int i = 0; i < laps.Count; i++)
            {
                // As with sessions, the first lap also takes records earlier than its start, and
                // the last lap takes everything after its start.
                var from = i == 0 ? DateTime.MinValue : laps[i].Start();
                var to = i + 1 < laps.Count ? laps[i + 1].Start() : DateTime.MaxValue;

                List<RecordMesg> lapRecords = records.Where(r => r.InstantOfTime() >= from && r.InstantOfTime() < to).ToList();
                // Skipping the lap also discards its totals, since they have no points to travel
                // with.
                if (lapRecords.Count == 0)
                    continue;  // a header-only lap

                yield return (laps[i], lapRecords);
            }
        }

        // FIT segments nothing; pauses sit in timer events. Records up to a pause belong to
        // one segment, records after the event resuming the timer to the next.
        private static List<IReadOnlyList<Trackpoint>> SplitIntoSegments(List<RecordMesg> records, HashSet<RecordMesg> resumes)
        {
            List<IReadOnlyList<Trackpoint>> segments = new List<IReadOnlyList<Trackpoint>>();
            List<Trackpoint> current = new List<Trackpoint>();

            foreach (RecordMesg r in records)
            {
                bool resumed = resumes.Contains(r);
                // A resume splits the lap only when the current segment already has points, so a
                // lap that opens on a resumed record doesn't begin with an empty segment.
                if (resumed && current.Count > 0)
                {
                    segments.Add(current);
                    current = new List<Trackpoint>();
                }
                current.Add(MapTrackpoint(r));
            }

            // The trailing segment is added only if it is non-empty. A lap with records therefore
            // always yields at least one segment.
            if (current.Count > 0)
                segments.Add(current);

            return segments;
        }

        // Records that follow a timer start after a stop: the device resumed the timer there.
        private static HashSet<RecordMesg> FindResumes(FitFile fit, List<RecordMesg> records)
        {
            // Only Start, Stop and StopAll timer events matter here, sorted by time so they can be
            // merged with the records in a single pass.
            var events = fit.GetTimerEvents()
                .Where(e => e.GetTimestamp() != null && e.GetEventType() is EventType.Start or EventType.Stop or EventType.StopAll)
                .Select(e => (At: e.InstantOfTime(), Start: e.GetEventType() == EventType.Start))
                .OrderBy(e => e.At)
                .ToList();

            HashSet<RecordMesg> resumes = new HashSet<RecordMesg>();

            bool pending = false;
            bool resumed = false;
            int index = 0;

            // Records are walked in time order, while SplitIntoSegments later walks them in the
            // order it is given. The set carries the result between the two.
            foreach (RecordMesg record in records.OrderBy(r => r.InstantOfTime()))
            {
                // Consumes every event at or before this record. Example: records at 0, 10, 20 and
                // 30 s, Stop at 12, Start at 25. The Stop is consumed at record 20 and the Start
                // at record 30, so record 30 is marked.
                while (index < events.Count && events[index].At <= record.InstantOfTime())
                {
                    if (!events[index].Start)
                        pending = true;  // paused: the next START resumes
                    else if (pending)
                    {
                        pending = false;
                        resumed = true;
                    }
                    ++index;
                }

                if (resumed)
                {
                    resumes.Add(record);
                    // Only the first record after a resume is marked. Records sharing its
                    // timestamp are not.
                    resumed = false;
                }
            }

            return resumes;
        }

        private static Trackpoint MapTrackpoint(RecordMesg r)
        {
            // The time is set before the fields run, so each field mapping builds on an
            // already-timed point.
            Trackpoint point = new Trackpoint { Time = r.InstantOfTime() };

            foreach (TrackpointRecordField field in TrackpointRecordFields.All)
                point = field.FromRecord(r, point);

            return point;
        }

        // Zero speeds and heart rates count as absent.
        private static LapTotals MapLapTotals(LapMesg? lap)
        {
            // A lap without a mesg, as produced by SplitByLaps when there are no laps, gets no
            // totals.
            if (lap is null)
                return LapTotals.None;

            return new LapTotals
            {
                StartTime = lap.Start(),
                TotalSeconds = lap.GetTotalTimerTime(),
                Meters = lap.GetTotalDistance(),
                MaxSpeed = KeepIfPositive(lap.GetEnhancedMaxSpeed() ?? lap.GetMaxSpeed()),
                Calories = lap.GetTotalCalories(),
                AverageHeartRate = KeepIfPositive(lap.GetAvgHeartRate()),
                MaxHeartRate = KeepIfPositive(lap.GetMaxHeartRate()),
                Intensity = lap.GetIntensity(),
                Trigger = lap.GetLapTrigger(),
            };
        }

        /// <summary>
        /// Null and zero both come back as null.
        /// </summary>
        private static float? KeepIfPositive(float? value) => value is > 0 ? value : null;
        private static byte? KeepIfPositive(byte? value) => value is > 0 ? value : null;

        // Maps every point in track order, passing its running index; points mapped to null are
        // dropped, as are segments, laps and sessions left empty.
        internal static Track Filter(Track track, Func<Trackpoint, int, Trackpoint> map)
        {
            // The index advances for every point, dropped ones included, so map sees each point's
            // position in the original track order.
            int index = 0;

            return track with
            {
                Sessions = track.Sessions
                    .Select(s => s with
                    {
                        Laps = s.Laps
                            .Select(l => l with
                            {
                                Segments = l.Segments
                                    .Select(seg => seg
                                        .Select(p => map(p, index++))
                                        .OfType<Trackpoint>()
                                        .ToList())
                                    .Where(seg => seg.Count > 0)
                                    .ToList(),
                            })
                            .Where(l => l.Segments.Count > 0)
                            .ToList(),
                    })
                    .Where(s => s.Laps.Count > 0)
                    .ToList(),
            };
        }
    }
}
