/*
 * Assembles a standalone FIT activity file for one time slice of a source recording. Build splits
 * the run's records into one session and one lap per sport when the records span two or more
 * sports. It attaches the source's timed messages and lengths, then writes messages in a fixed
 * order ending with laps and the activity summary. ReconstructSession and ReconstructLapOrFake
 * derive summaries from records, falling back to bare time-range messages when a segment has no
 * records. MapSessionMesg separately rolls a list of laps up into one session.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dynastream.Fit;
using DateTime = System.DateTime;

namespace GalroVex.Data.Fit
{
    public static class ActivityBuilder
    {
        /// <summary>
        /// partStart/partEnd set the span written and the segment bounds, while after/before are a
        /// wider window used to pick timed messages and calories from the source. Message indices
        /// of sessions, laps and lengths are all assigned here, so references between them stay
        /// inside the new file.
        /// </summary>
        internal static FitFile Build(FitFile source, RecordRun run, DateTime after, DateTime before, DateTime partStart, DateTime partEnd, long? localOffset)
        {
            Dynastream.Fit.DateTime startTime = new Dynastream.Fit.DateTime(partStart);
            Dynastream.Fit.DateTime endTime = new Dynastream.Fit.DateTime(partEnd);
            // Only the first message of each of these kinds is carried over; missing ones stay
            // null and are skipped when the message list is assembled.
            FileIdMesg fileId = CreateActivityFileId(source.Get<FileIdMesg>().FirstOrDefault(), partStart);
            FileCreatorMesg fileCreator = source.Get<FileCreatorMesg>().FirstOrDefault();
            DeviceSettingsMesg deviceSettings = source.Get<DeviceSettingsMesg>().FirstOrDefault();
            UserProfileMesg profile = source.Get<UserProfileMesg>().FirstOrDefault();
            SportMesg sportMesg = source.Get<SportMesg>().FirstOrDefault();
            // The timer start at partStart and the stop-disable-all at partEnd bracket the data
            // messages in the final order.
            EventMesg eventStart = new EventMesg();
            eventStart.SetTimestamp(startTime);
            eventStart.SetEvent(Dynastream.Fit.Event.Timer);
            eventStart.SetEventType(EventType.Start);
            EventMesg eventEnd = new EventMesg();
            eventEnd.SetTimestamp(endTime);
            eventEnd.SetEvent(Dynastream.Fit.Event.Timer);
            eventEnd.SetEventType(EventType.StopDisableAll);
            List<RecordMesg> records = run.Records;
            List<(Sport Sport, SubSport? SubSport, List<RecordMesg> Records)> sportGroups = source.GroupRecordsBySport(records);
            // A single sport group is dropped so the one-session path below is taken, which uses
            // all records and gets its sport from the source's SportMesg or FindSport.
            if (sportGroups.Count < 2)
            {
                sportGroups = new List<(Sport, SubSport?, List<RecordMesg>)>();
            }
            // Segment bounds are partStart, then the first record time of each group after the
            // first, then partEnd. Three groups starting at t0, t1, t2 give [partStart, t1, t2,
            // partEnd] and three segments; no groups give [partStart, partEnd] and one segment.
            List<DateTime> bounds = new List<DateTime> { partStart }
                .Concat(sportGroups.Skip(1).Select(g => g.Records[0].InstantOfTime()))
                .Concat(new[] { partEnd })
                .ToList();
            // Each LengthMesg is replaced by a new LengthMesg built from it, so the renumbering
            // below acts on the messages this file writes.
            List<(DateTime Instant, Mesg Mesg)> timedMessages = source.GetTimedMessages(after, before)
                .Select(t => t.Mesg is LengthMesg l ? (t.Instant, new LengthMesg(l)) : t)
                .ToList();
            List<(DateTime Instant, LengthMesg Mesg)> lengths = timedMessages.Where(t => t.Mesg is LengthMesg).Select(t => (t.Instant, (LengthMesg)t.Mesg)).ToList();
            // Lengths are numbered 0..n-1 in the order GetTimedMessages returned them.
            for (int i = 0; i < lengths.Count; i++)
            {
                lengths[i].Mesg.SetMessageIndex((ushort)i);
            }
            List<SessionMesg> sessions = new List<SessionMesg>();
            List<LapMesg> laps = new List<LapMesg>();
            for (int i = 0; i < bounds.Count - 1; i++)
            {
                List<RecordMesg> recs = sportGroups.Any() ? sportGroups[i].Records : records;
                SessionMesg session = ReconstructSession(recs, bounds[i], bounds[i + 1]);
                LapMesg lap = ReconstructLapOrFake(recs, bounds[i], bounds[i + 1]);
                session.SetMessageIndex((ushort)i);
                session.SetFirstLapIndex((ushort)i);
                session.SetNumLaps(1);
                lap.SetMessageIndex((ushort)i);
                // Timer time comes from the source over the segment and is set through a call that
                // keeps it within the elapsed time already set from the range.
                float timerSeconds = source.GetTimerSeconds(bounds[i], bounds[i + 1]);
                session.SetTimerTimeWithinElapsedTime(timerSeconds);
                lap.SetTimerTimeWithinElapsedTime(timerSeconds);
                // The first segment reaches back to after and the last forward to before, so
                // calories inside the window but outside partStart..partEnd are counted; with one
                // segment both apply. Source calories win, the lap's record-derived value is the
                // fallback, and when both are null no calories are set.
                DateTime sourceStart = i == 0 ? after : bounds[i];
                DateTime sourceEnd = i == bounds.Count - 2 ? before : bounds[i + 1];
                if ((source.GetCalories(sourceStart, sourceEnd) ?? lap.GetTotalCalories()) is ushort cal)
                {
                    session.SetTotalCalories(cal);
                    lap.SetTotalCalories(cal);
                }
                // A length belongs to segment i when exactly i inner bounds (all but the first and
                // last) are at or before its instant. With bounds [s, b1, b2, e], a length between
                // b1 and b2 counts one and goes to segment 1; one earlier than s counts zero and
                // goes to segment 0.
                List<int> lengthIndices = Enumerable.Range(0, lengths.Count)
                    .Where(j => bounds.Skip(1).SkipLast(1).Count(b => b <= lengths[j].Instant) == i)
                    .ToList();
                if (lengthIndices.Any())
                {
                    lap.SetFirstLengthIndex((ushort)lengthIndices[0]);
                    lap.SetNumLengths((ushort)lengthIndices.Count);
                }
                if (sportGroups.Any())
                {
                    session.SetSport(sportGroups[i].Sport);
                    session.SetSubSport(sportGroups[i].SubSport);
                    lap.SetSport(sportGroups[i].Sport);
                    lap.SetSubSport(sportGroups[i].SubSport);
                }
                sessions.Add(session);
                laps.Add(lap);
            }

            // Activity total timer time is the sum over sessions, a missing value counting as
            // zero.
            ActivityMesg activity = FitActivity.Reconstruct(partStart, partEnd, localOffset);
            activity.SetNumSessions((ushort)sessions.Count);
            activity.SetTotalTimerTime(sessions.Sum(x => x.GetTotalTimerTime().GetValueOrDefault()));

            // Events and sport mesg
            List<Mesg> allMesgs = new List<Mesg>() { fileId };
            if (fileCreator != null)
            {
                allMesgs.Add(fileCreator);
            }
            // Developer data ids and field descriptions are placed before any message that may
            // carry developer fields, since FIT readers need those definitions first.
            allMesgs.AddRange(source.Get<DeveloperDataIdMesg>());
            allMesgs.AddRange(source.Get<FieldDescriptionMesg>());
            allMesgs.Add(eventStart);
            if (deviceSettings != null)
            {
                allMesgs.Add(deviceSettings);
            }
            if (profile != null)
            {
                allMesgs.Add(profile);
            }
            if (sportGroups.Any())
            {
                // With several sports each group gets its own SportMesg, in the same order as the
                // sessions.
                foreach ((Sport sport, SubSport? subSport, var _) in sportGroups)
                {
                    SportMesg sportOut = new SportMesg();
                    sportOut.SetSport(sport);
                    sportOut.SetSubSport(subSport);
                    allMesgs.Add(sportOut);
                }
            }
            else if (sportMesg != null)
            {
                // Here sportGroups is empty, so there is exactly one session and one lap; the
                // source SportMesg supplies their sport and is written unchanged.
                sessions[0].SetSport(sportMesg.GetSport());
                sessions[0].SetSubSport(sportMesg.GetSubSport());
                laps[0].SetSport(sportMesg.GetSport());
                laps[0].SetSubSport(sportMesg.GetSubSport());
                allMesgs.Add(sportMesg);
            }
            else if (source.FindSport(partStart, partEnd) is (Sport sport, var subSport))
            {
                // When the source has no SportMesg, the sport FindSport reports for the span is
                // set on the session and lap, but no SportMesg is added.
                sessions[0].SetSport(sport);
                sessions[0].SetSubSport(subSport);
                laps[0].SetSport(sport);
                laps[0].SetSubSport(subSport);
            }
            allMesgs.AddRange(source.Get<ZonesTargetMesg>());
            allMesgs.AddRange(source.Get<WorkoutMesg>());
            allMesgs.AddRange(source.Get<WorkoutStepMesg>());

            // Records and timed messages merge into one time-ordered sequence; OrderBy is stable,
            // so at equal instants records come first, then timed messages in their given order.
            var flattened = records.Select(record => (record.InstantOfTime(), (Mesg)record)).Concat(timedMessages)
                .OrderBy(entry => entry.Item1)
                .Select(entry => entry.Item2)
                .ToList();

            // Add session, mesgs, laps, activity
            allMesgs.AddRange(sessions);
            allMesgs.AddRange(flattened);
            allMesgs.Add(eventEnd);
            allMesgs.AddRange(laps);
            allMesgs.Add(activity);

            FitFile fit = new FitFile();
            // A message with no value in any field or developer field is left out of the file.
            foreach (Mesg mesg in allMesgs.Where(mesg => !IsDiscardedByReader(mesg)))
            {
                fit.Add(mesg);
            }

            return fit;
        }

        /// <summary>
        /// True only when every regular and developer field is empty; a message with no fields at
        /// all also counts as empty.
        /// </summary>
        private static bool IsDiscardedByReader(Mesg mesg)
        {
            return mesg.Fields.All(field => field.GetNumValues() == 0)
                   && mesg.DeveloperFields.Values.All(field => field.GetNumValues() == 0);
        }

        /// <summary>
        /// Create FIT ActivityFileIdMesg from scratch
        /// </summary>
        /// <param name="start">Start datetime</param>
        internal static FileIdMesg CreateActivityFileId(FileIdMesg fileId, DateTime start)
        {
            // Built from the source file id when there is one, otherwise empty; either way the
            // type becomes Activity and the creation time the part start.
            FileIdMesg activityFileId = fileId == null ? new FileIdMesg() : new FileIdMesg(fileId);
            activityFileId.SetType(Dynastream.Fit.File.Activity);
            activityFileId.SetTimeCreated(new Dynastream.Fit.DateTime(start));
            return activityFileId;
        }

        /// <summary>
        /// Generate a LapMesg using data from the records given
        /// </summary>
        /// <param name="records">Collection of RecordMesg to build from in chronological order</param>
        /// <param name="start">Start time for this lap</param>
        /// <param name="end">End time for this lap</param>
        public static LapMesg ReconstructLap(List<RecordMesg> records, DateTime start, DateTime end)
        {
            // Needs at least one record, because Max, First and Last throw on an empty list;
            // ReconstructLapOrFake guards this. Averages skip records lacking the value and are 0
            // when none have it, while maxima count a missing value as 0.
            double speedAvg = AverageKnownValues(records.Select(r => r.GetEnhancedSpeedOrSpeed() is float s ? (double?)s : null));
            double speedMax = records.Max(r => r.GetEnhancedSpeedOrSpeed().GetValueOrDefault());
            double hrAvg = AverageKnownValues(records.Select(r => r.GetHeartRate() is byte s ? (double?)s : null));
            double hrMax = records.Max(r => r.GetHeartRate().GetValueOrDefault());
            double cadenceAvg = AverageKnownValues(records.Select(r => r.GetFullCadence() is float s ? (double?)s : null));
            double cadenceMax = records.Max(r => r.GetFullCadence().GetValueOrDefault());
            double powerAvg = AverageKnownValues(records.Select(r => r.GetPower() is ushort s ? (double?)s : null));
            double powerMax = records.Max(r => r.GetPower().GetValueOrDefault());
            // Calories and distance are the last record's cumulative value minus the first's, a
            // missing value counting as 0.
            uint calories = (uint)(records.Last().GetCalories().GetValueOrDefault() - records.First().GetCalories().GetValueOrDefault());
            double distance = records.Last().GetDistance().GetValueOrDefault() - records.First().GetDistance().GetValueOrDefault();

            LapMesg lap = new LapMesg();
            lap.SetTimeRangeAndClampTimerTime(new TimeRange(start, end));
            // Timer time starts equal to elapsed time; Build later replaces it with the source's
            // timer seconds.
            lap.SetTotalTimerTime(lap.GetTotalElapsedTime());
            lap.SetEvent(Dynastream.Fit.Event.Lap);
            lap.SetEventType(EventType.Stop);
            // Positions come from the first and last records that have one, skipping gaps at
            // either end; with none, null is passed.
            RecordMesg startLocation = records.FirstOrDefault(r => r.HasPosition());
            RecordMesg endLocation = records.LastOrDefault(r => r.HasPosition());
            lap.SetStartPositionLat(startLocation?.GetPositionLat());
            lap.SetStartPositionLong(startLocation?.GetPositionLong());
            lap.SetEndPositionLat(endLocation?.GetPositionLat());
            lap.SetEndPositionLong(endLocation?.GetPositionLong());
            lap.SetTotalDistance((float)distance);
            lap.SetTotalCalories((ushort)calories);
            lap.SetEnhancedAvgSpeed((float)speedAvg);
            lap.SetEnhancedMaxSpeed((float)speedMax);
            lap.SetAvgSpeed((float)speedAvg);
            lap.SetMaxSpeed((float)speedMax);
            lap.SetAvgHeartRate((byte)hrAvg);
            lap.SetMaxHeartRate((byte)hrMax);
            // Cadence is split into whole and fractional parts, so 85.75 rpm gives 85 and 0.75.
            lap.SetAvgCadence((byte)Math.Floor(cadenceAvg));
            lap.SetAvgFractionalCadence((float)(cadenceAvg - Math.Floor(cadenceAvg)));
            lap.SetMaxCadence((byte)Math.Floor(cadenceMax));
            lap.SetMaxFractionalCadence((float)(cadenceMax - Math.Floor(cadenceMax)));
            lap.SetAvgPower((ushort)powerAvg);
            lap.SetMaxPower((ushort)powerMax);
            lap.SetLapTrigger(LapTrigger.SessionEnd);
            return lap;
        }

        /// <summary>
        /// Nulls are filtered out before averaging; an empty or all-null input yields 0 instead of
        /// throwing.
        /// </summary>
        private static double AverageKnownValues(IEnumerable<double?> values)
        {
            return values.OfType<double>().DefaultIfEmpty(0D).Average();
        }

        private static LapMesg ReconstructLapOrFake(List<RecordMesg> records, DateTime start, DateTime end)
        {
            return !records.Any() ? GetFakeLap(start, end) : ReconstructLap(records, start, end);
        }

        private static SessionMesg ReconstructSession(List<RecordMesg> records, DateTime startTime, DateTime endTime)
        {
            if (!records.Any())
            {
                return GetFakeSession(startTime, endTime);
            }

            SessionMesg session = new SessionMesg();
            session.SetTimeRangeAndClampTimerTime(new TimeRange(startTime, endTime));
            session.SetTotalTimerTime(session.GetTotalElapsedTime());
            session.SetEvent(Dynastream.Fit.Event.Lap);
            session.SetEventType(EventType.Stop);
            RecordMesg startLocation = records.FirstOrDefault(r => r.HasPosition());
            RecordMesg endLocation = records.LastOrDefault(r => r.HasPosition());
            session.SetStartPositionLat(startLocation?.GetPositionLat());
            session.SetStartPositionLong(startLocation?.GetPositionLong());
            session.SetEndPositionLat(endLocation?.GetPositionLat());
            session.SetEndPositionLong(endLocation?.GetPositionLong());
            // Unlike the lap, this uses nullable subtraction: if either end record lacks distance,
            // total distance is set to null rather than 0.
            session.SetTotalDistance(records.Last().GetDistance() - records.First().GetDistance());
            session.SetTrigger(SessionTrigger.ActivityEnd);
            return session;
        }

        /// <summary>
        /// Used for a segment with no records: only the time range, event, event type and trigger
        /// are set, with no totals or averages.
        /// </summary>
        private static LapMesg GetFakeLap(DateTime start, DateTime end)
        {
            LapMesg lap = new LapMesg();
            lap.SetTimeRangeAndClampTimerTime(new TimeRange(start, end));
            lap.SetEvent(Dynastream.Fit.Event.Lap);
            lap.SetEventType(EventType.Stop);
            lap.SetLapTrigger(LapTrigger.SessionEnd);
            return lap;
        }

        /// <summary>
        /// Session counterpart of GetFakeLap for segments without records.
        /// </summary>
        private static SessionMesg GetFakeSession(DateTime start, DateTime end)
        {
            SessionMesg session = new SessionMesg();
            session.SetTimeRangeAndClampTimerTime(new TimeRange(start, end));
            session.SetEvent(Dynastream.Fit.Event.Lap);
            session.SetEventType(EventType.Stop);
            session.SetTrigger(SessionTrigger.ActivityEnd);
            return session;
        }

        /// <summary>
        /// Needs a non-empty list in chronological order: start comes from the first lap and the
        /// timestamp from the last lap's end. Times and distance are summed with missing values as
        /// 0, and sport comes from the first lap only.
        /// </summary>
        internal static SessionMesg MapSessionMesg(List<LapMesg> laps)
        {
            SessionMesg session = new SessionMesg();
            session.SetStartTime(laps[0].GetStartTime());
            session.SetTimestamp(new Dynastream.Fit.DateTime(laps[laps.Count - 1].End()));
            session.SetEvent(Dynastream.Fit.Event.Lap);
            session.SetEventType(EventType.Stop);
            // Start position comes from the first lap that has one, end position from the last lap
            // that has one.
            LapMesg firstLapWithStart = laps.FirstOrDefault(l => l.HasStartPosition());
            LapMesg lastLapWithEnd = laps.LastOrDefault(l => l.HasEndPosition());
            session.SetStartPositionLat(firstLapWithStart?.GetStartPositionLat());
            session.SetStartPositionLong(firstLapWithStart?.GetStartPositionLong());
            session.SetEndPositionLat(lastLapWithEnd?.GetEndPositionLat());
            session.SetEndPositionLong(lastLapWithEnd?.GetEndPositionLong());
            session.SetTotalElapsedTime(laps.Sum(l => l.GetTotalElapsedTime().GetValueOrDefault()));
            session.SetTotalTimerTime(laps.Sum(l => l.GetTotalTimerTime().GetValueOrDefault()));
            session.SetTotalDistance(laps.Sum(l => l.GetTotalDistance().GetValueOrDefault()));
            session.SetSport(laps[0].GetSport());
            session.SetSubSport(laps[0].GetSubSport());
            session.SetTrigger(SessionTrigger.ActivityEnd);
            return session;
        }
    }
}
