/*
 * Repairs a FIT file so it reads as a consistent activity. It de-duplicates messages, rebuilds
 * records, and keeps the largest plausible run of timestamped records, or two placeholder records
 * when there are none. The time range of those records decides which laps and sessions survive.
 * Record stretches not covered by any lap become new laps, and laps outside every session become
 * new sessions. Apply then aligns timing, fills timer times, device info, indices, sport and
 * activity messages in a fixed order, and mutates dest and the shared laps and sessions lists in
 * place. The result goes through FollowSiteRulesEdit last.
 */
using Dynastream.Fit;
using GalroVex.Model.Extensions;
using DateTime = System.DateTime;

namespace GalroVex.Data.Fit.Edits;

/// <summary>
/// Rebuilds activities, laps and sessions that were lost or never written.
/// </summary>
public class BackfillRepairEdit(FitFile fit, string fileName, TimeZoneInfo timeZone) : Repair
{
    /// <summary>
    /// Record groups outside laps that span less than this are not turned into laps.
    /// </summary>
    private static readonly TimeSpan MinNewLapTime = TimeSpan.FromSeconds(60);
    /// <summary>
    /// A summary counts as ending at its timer time only if its elapsed end lies at least this far
    /// beyond End().
    /// </summary>
    private static readonly TimeSpan MinPausedTime = TimeSpan.FromSeconds(60);
    /// <summary>
    /// Largest allowed gap between End() and start plus timer time for a summary to count as ending
    /// at its timer time.
    /// </summary>
    private static readonly TimeSpan TimerTimeTolerance = TimeSpan.FromSeconds(1);
    private static readonly TimeSpan AlignTolerance = TimeSpan.FromSeconds(1);
    private static readonly TimeSpan RecordTolerance = TimeSpan.FromSeconds(1);
    /// <summary>
    /// Laps and sessions whose start or end lies further than this outside the record range are
    /// dropped.
    /// </summary>
    private static readonly TimeSpan MaxTimeFromRecords = TimeSpan.FromDays(30);
    /// <summary>
    /// The span a 32-bit count of milliseconds can hold, about 49.7 days; placeholder records never
    /// span more.
    /// </summary>
    private static readonly TimeSpan MaxElapsedTime = TimeSpan.FromMilliseconds(uint.MaxValue);

    public override FitFile Apply()
    {
        FitFile source = DropDuplicateMessages(fit);
        // Records are rebuilt in source before dest is built from it, so dest and the later source
        // queries for start, end and sport see them.
        RebuildRecordsFromLengths(source);
        FitFile dest = new(source);
        ReplaceInvalidFileId(dest, source.GetStartTime());
        dest.RemoveAll(dest.Get<SportMesg>().Where(sport => !Repair.IsPlausible(sport)));
        // Records without a timestamp are dropped before the time sort, which needs one on each
        // record.
        dest.RemoveAll(dest.Records.Where(r => r.GetTimestamp() == null));
        dest.SortMessagesByTime();
        dest.RemoveAll(RecordRun.FindRejected(dest.Records));
        // This sorted run drives recordRange and lap reconstruction, so other records do not widen
        // the activity.
        List<RecordMesg> records = RecordRun.FindLargest(dest.Get<RecordMesg>().Where(RecordRun.IsPlausible).ToList().Sorted(MessageExtensions.SortByTimestamp));
        bool recordsCut = false;
        // With no plausible records, two placeholders at the file's start and end keep recordRange
        // non-empty. If start and end are 60 days apart, recordsCut is set and both placeholders
        // sit at the start; the same happens when the end is not after the start.
        if (!records.Any())
        {
            DateTime first = source.GetStartTime();
            DateTime last = source.GetEndTime();
            recordsCut = last - first > MaxElapsedTime;
            records.Add(GetFakeRecord(new Dynastream.Fit.DateTime(first)));
            records.Add(GetFakeRecord(new Dynastream.Fit.DateTime(last > first && !recordsCut ? last : first)));
            records.ForEach(dest.Add);
            dest.SortMessagesByTime();
        }
        // Lap start times are filled first because KeepValidSummaries orders and checks by
        // Start().
        FollowSiteRulesEdit.SetMissingLapStartTimes(dest);
        TimeRange recordRange = new(records.Min(r => r.InstantOfTime()), records.Max(r => r.InstantOfTime()));
        List<LapMesg> laps = KeepValidSummaries(dest, dest.Get<LapMesg>(), recordRange);
        List<SessionMesg> sessions = KeepValidSummaries(dest, dest.Get<SessionMesg>(), recordRange);
        // too big an elapsed time to record, so the summaries end when they start instead
        if (recordsCut)
        {
            new List<ISummaryMesg>([.. laps, .. sessions]).ForEach(EndAtStart);
        }
        // Each uncovered group of records becomes a lap that reaches back to the previous lap's
        // end and forward to the next lap's start.
        List<LapMesg> newLaps = [.. GetRecordsOutsideLaps(records, laps).Select(outside => ActivityBuilder.ReconstructLap(outside, GetAbuttingStart(outside, laps), GetAbuttingEnd(outside, laps)))];
        newLaps.ForEach(lap => lap.SetSportIfMissing(FindPlausibleSport(source, lap.Start(), lap.End())));
        laps = [.. laps.Concat(newLaps).OrderBy(l => l.Start())];
        // Runs of laps outside every session, split where the sport changes, are made to abut and
        // then each becomes a new session.
        List<List<LapMesg>> groups = GetLapsOutside(laps, sessions);
        groups.ForEach(MakeAbut);
        List<SessionMesg> moreSessions = [.. groups.Select(ActivityBuilder.MapSessionMesg)];
        moreSessions.ForEach(session => session.SetSportIfMissing(FindPlausibleSport(source, session.Start(), session.End())));
        // Only the sessions that were already present hand leftover timer time to new laps; new
        // sessions are built from their laps.
        List<SessionMesg> presentSessions = sessions;
        sessions = [.. sessions.Concat(moreSessions).OrderBy(s => s.Start())];
        // GetLapsOf checks against the full session list, so a lap belongs to whichever session,
        // old or new, overlaps it most.
        presentSessions.ForEach(session => GiveNewLapsUnaccountedTimerTime(newLaps, session, GetLapsOf(session, laps, sessions)));
        MoveFileIdFirst(dest);
        Dynastream.Fit.DateTime? defaultTime = GetDefaultDeviceTime(dest, records);
        SetMissingDeviceTimes(dest, defaultTime);
        MarkCreatorDevice(dest, defaultTime);
        // The first session is stretched back to the first record and the last one forward to the
        // last record, and then each session ends where the next one starts.
        ExpandToContain(sessions, recordRange);
        MakeAbut(sessions);
        // Laps are aligned only after session bounds are final, since each lap range is taken from
        // them.
        sessions.ForEach(session => AlignLapsWithSession(GetLapsOf(session, laps, sessions), session));
        laps.ForEach(SetMissingTimerTimeToElapsedTime);
        // laps first: their sum is the fallback session-level value
        sessions.ForEach(session => SetTimerTimeToLapSum(session, GetLapsOf(session, laps, sessions)));
        // Timer time is capped at elapsed time only when the laps' timer times add up to the
        // elapsed time within a second.
        sessions.ForEach(session => CapTimerTimeAtElapsedTime(session, GetLapsOf(session, laps, sessions)));
        // Records more than a second outside the sessions are removed, and the rejection pass runs
        // again on what remains.
        RemoveRecordsOutside(dest, sessions);
        dest.RemoveAll(RecordRun.FindRejected(dest.Records));
        // Indices follow list order, which is start order. Existing lap and session messages are
        // then sorted by start in dest, and new ones are inserted at their place in that order.
        IndexSummaries(laps, sessions);
        dest.Sort<LapMesg>(MessageExtensions.SortByStartTime);
        dest.Sort<SessionMesg>(MessageExtensions.SortByStartTime);
        newLaps.ForEach(lap => InsertInOrder(dest, lap));
        moreSessions.ForEach(session => InsertInOrder(dest, session));
        AddMissingSports(dest, sessions);
        MarkAsActivity(dest, sessions);
        long? localOffset = source.GetLocalOffset(fileName, timeZone);
        // An existing activity message is reused; otherwise one is built from the source's start
        // and end and added to dest.
        ActivityMesg activity = dest.Get<ActivityMesg>().FirstOrDefault() ?? AddActivity(dest, source, localOffset);
        activity.SetNumSessions((ushort)sessions.Count);
        // Sessions without a timer time count as zero in the total.
        activity.SetTotalTimerTime(sessions.Sum(x => x.GetTotalTimerTime() ?? 0));
        if (activity.GetTimestamp() == null)
        {
            activity.SetTimestamp(new Dynastream.Fit.DateTime(recordRange.To));
        }
        // The local timestamp is written only when the activity has no plausible local offset of
        // its own.
        if (!FitActivity.GetPlausibleLocalOffset(activity).HasValue)
        {
            FitActivity.SetLocalTimestamp(activity, localOffset);
        }
        return new FollowSiteRulesEdit(dest).Apply();
    }

    private static ActivityMesg AddActivity(FitFile dest, FitFile source, long? localOffset)
    {
        ActivityMesg activity = FitActivity.Reconstruct(source.GetStartTime(), source.GetEndTime(), localOffset);
        dest.Add(activity);
        return activity;
    }

    /// <summary>
    /// Walks summaries in start order and returns the kept ones; dropped ones are also removed from
    /// f. A summary is dropped if it is implausible, or if it ends no later than the last kept one
    /// while either starting at the same time or following one that ended at its own timestamp.
    /// </summary>
    private static List<T> KeepValidSummaries<T>(FitFile f, List<T> summaries, TimeRange recordRange) where T : Mesg, ISummaryMesg
    {
        List<T> kept = [];
        bool lastKeptEndsAtTimestamp = false;
        foreach (T summary in summaries.OrderBy(s => s.Start()))
        {
            // remembered before it can be extended to meet a breakaway one's timestamp
            bool endsAtTimestamp = EndsAtItsTimestamp(summary);
            if (!IsPlausible(summary, recordRange) || (kept.Any() && GetEnd(summary) <= kept[^1].End() && (summary.Start() == kept[^1].Start() || lastKeptEndsAtTimestamp)))
            {
                f.Remove(summary);
            }
            else
            {
                // A kept summary's timestamp is set to its end, which is the elapsed end when it
                // ends at its timer time.
                if (GetEnd(summary) > summary.Start())
                {
                    summary.SetTimestamp(new Dynastream.Fit.DateTime(GetEnd(summary)));
                }
                // Overlap is trimmed by pulling the previous kept summary's timestamp back to this
                // start. For example, with a kept lap from 10:00 to 10:05 and a next lap starting
                // at 10:03, the earlier lap's timestamp becomes 10:03.
                if (kept.Any() && summary.Start() < kept[^1].End())
                {
                    kept[^1].SetTimestamp(summary.GetStartTime());
                }
                kept.Add(summary);
                lastKeptEndsAtTimestamp = endsAtTimestamp;
            }
        }
        return kept;
    }

    /// <summary>
    /// A missing sport is judged as Generic; any sport value outside the enum fails the check.
    /// </summary>
    private static bool IsPlausible(ISummaryMesg summary, TimeRange recordRange) => summary.GetStartTime() != null && Enum.IsDefined(summary.GetSport() ?? Sport.Generic) && IsNear(summary.Start(), recordRange) && IsNear(GetEnd(summary), recordRange);

    private static bool IsNear(DateTime instant, TimeRange recordRange) => instant >= recordRange.From - MaxTimeFromRecords && instant <= recordRange.To + MaxTimeFromRecords;

    /// <summary>
    /// For example, with start 10:00, timer time 600 s, End() 10:10 and elapsed end 10:15, the
    /// summary ends at its timer time, so 10:15 is used.
    /// </summary>
    private static DateTime GetEnd(ISummaryMesg summary) => EndsAtItsTimerTime(summary) ? summary.GetElapsedEnd() : summary.End();

    private static bool EndsAtItsTimestamp(ISummaryMesg summary) => GetEnd(summary) > summary.Start() && summary.GetTimestamp()?.GetDateTime() == GetEnd(summary);

    private static bool EndsAtItsTimerTime(ISummaryMesg summary) => summary.GetTotalTimerTime() is float timerTime && summary.GetElapsedEnd() - summary.End() >= MinPausedTime && (summary.End() - summary.Start().AddSeconds(timerTime)).Duration() <= TimerTimeTolerance;

    /// <summary>
    /// Latest lap end before the group's first record, or that record's own time if no lap ends
    /// earlier.
    /// </summary>
    private static DateTime GetAbuttingStart(List<RecordMesg> outside, List<LapMesg> laps)
        => laps.Select(l => l.End()).Where(end => end < outside[0].InstantOfTime()).DefaultIfEmpty(outside[0].InstantOfTime()).Max();

    /// <summary>
    /// Earliest lap start after the group's last record, or that record's own time if no lap starts
    /// later.
    /// </summary>
    private static DateTime GetAbuttingEnd(List<RecordMesg> outside, List<LapMesg> laps)
        => laps.Select(l => l.Start()).Where(start => start > outside[^1].InstantOfTime()).DefaultIfEmpty(outside[^1].InstantOfTime()).Min();

    /// <summary>
    /// Expects records and laps both sorted by time. When there are no laps, all records form one
    /// group and the span filter does not apply.
    /// </summary>
    private static List<List<RecordMesg>> GetRecordsOutsideLaps(List<RecordMesg> records, List<LapMesg> laps)
    {
        if (!laps.Any())
        {
            return [records];
        }
        List<List<RecordMesg>> groups = [[]];
        int i = 0;
        foreach (RecordMesg record in records)
        {
            // Passing each lap that ends before the record opens a new group, so records on either
            // side of a lap never share one.
            while (i < laps.Count && laps[i].End() < record.InstantOfTime())
            {
                i++;
                groups.Add([]);
            }
            // Records inside the current lap are skipped; records past all laps or before the
            // lap's containing start are kept.
            if (i >= laps.Count || record.InstantOfTime() < GetContainingStart(laps, i))
            {
                groups[^1].Add(record);
            }
        }
        // Only groups with at least two records spanning 60 seconds or more remain.
        return [.. groups.Where(group => group.Count > 1 && group[^1].InstantOfTime() - group[0].InstantOfTime() >= MinNewLapTime)];
    }

    /// <summary>
    /// For laps after the first, the start is pushed back to End minus elapsed time when that is
    /// earlier. For example, with Start 10:05, End 10:10 and elapsed 600 s, the containing start is
    /// 10:00. A missing elapsed time gives End, so Start wins unless End is before it.
    /// </summary>
    private static DateTime GetContainingStart(List<LapMesg> laps, int index)
    {
        LapMesg lap = laps[index];
        DateTime start = lap.End().AddSeconds(-lap.GetTotalElapsedTime() ?? 0);
        return index > 0 && start < lap.Start() ? start : lap.Start();
    }

    /// <summary>
    /// Falls back to the file id's creation time when there is no record.
    /// </summary>
    private static Dynastream.Fit.DateTime? GetDefaultDeviceTime(FitFile dest, List<RecordMesg> records) => records.FirstOrDefault()?.GetTimestamp() ?? dest.Get<FileIdMesg>().FirstOrDefault()?.GetTimeCreated();

    private static void SetMissingDeviceTimes(FitFile dest, Dynastream.Fit.DateTime? time)
    {
        if (time == null)
        {
            return;
        }
        dest.Get<DeviceInfoMesg>().Where(device => device.GetTimestamp() == null).ToList().ForEach(device => device.SetTimestamp(time));
    }

    /// <summary>
    /// The file type becomes Activity whenever at least one session exists.
    /// </summary>
    private static void MarkAsActivity(FitFile dest, List<SessionMesg> sessions)
    {
        if (sessions.Any() && dest.Get<FileIdMesg>().FirstOrDefault() is FileIdMesg fileId)
        {
            fileId.SetType(Dynastream.Fit.File.Activity);
        }
    }

    /// <summary>
    /// Device index 0 marks the creator. Without one, the first unindexed device matching the file
    /// id's manufacturer and product takes index 0. Other unindexed devices get the smallest free
    /// index from 1 upward, since 0 is always reserved in used. If there is still no creator, one
    /// built from the file id is inserted right after it.
    /// </summary>
    private static void MarkCreatorDevice(FitFile dest, Dynastream.Fit.DateTime? time)
    {
        List<DeviceInfoMesg> devices = dest.Get<DeviceInfoMesg>();
        if (devices.Count == 0 || dest.Get<FileIdMesg>().FirstOrDefault() is not FileIdMesg fileId)
        {
            return;
        }
        List<DeviceInfoMesg> unindexed = [.. devices.Where(device => GetDeviceIndex(device) == null)];
        if (!HasCreator(devices))
        {
            DeviceInfoMesg? matchesFile = unindexed.FirstOrDefault(device => IsFileIdDevice(device, fileId));
            if (matchesFile != null)
            {
                matchesFile.SetDeviceIndex(0);
                unindexed.Remove(matchesFile);
            }
        }
        HashSet<byte> used = [0, .. devices.Select(GetDeviceIndex).OfType<byte>()];
        foreach (DeviceInfoMesg device in unindexed)
        {
            byte index = Enumerable.Range(0, 255).Select(index => (byte)index).First(index => !used.Contains(index));
            device.SetDeviceIndex(index);
            used.Add(index);
        }
        if (!HasCreator(devices))
        {
            dest.InsertAfter(fileId, BuildCreatorDevice(fileId, time));
        }
    }

    /// <summary>
    /// Only a valid field value counts, so an invalid value reads as unindexed.
    /// </summary>
    private static byte? GetDeviceIndex(DeviceInfoMesg device) => device.GetValidFieldValue(DeviceInfoMesg.FieldDefNum.DeviceIndex) is object value ? Convert.ToByte(value) : null;

    private static bool HasCreator(List<DeviceInfoMesg> devices) => devices.Any(device => GetDeviceIndex(device) == 0);

    private static bool IsFileIdDevice(DeviceInfoMesg device, FileIdMesg fileId) => device.GetManufacturer() == fileId.GetManufacturer() && device.GetProduct() == fileId.GetProduct();

    private static DeviceInfoMesg BuildCreatorDevice(FileIdMesg fileId, Dynastream.Fit.DateTime? time)
    {
        DeviceInfoMesg device = new();
        if (time != null)
        {
            device.SetTimestamp(time);
        }
        device.SetDeviceIndex(0);
        device.SetManufacturer(fileId.GetManufacturer());
        device.SetProduct(fileId.GetProduct());
        device.SetSerialNumber(fileId.GetSerialNumber());
        return device;
    }

    private static void MoveFileIdFirst(FitFile dest)
    {
        if (dest.Get<FileIdMesg>().FirstOrDefault() is not FileIdMesg fileId)
        {
            return;
        }
        // Pad messages are ignored when checking what comes first, so a file id behind only
        // padding stays where it is.
        if (dest.Events.OfType<MesgEventArgs>().Select(e => e.mesg).FirstOrDefault(m => m.Num != MesgNum.Pad) == fileId)
        {
            return;
        }
        dest.Remove(fileId);
        dest.InsertEvents(0, fileId);
    }

    private static void ExpandToContain(List<SessionMesg> sessions, TimeRange recordRange)
    {
        if (!sessions.Any())
        {
            return;
        }
        SessionMesg first = sessions[0];
        if (first.Start() > recordRange.From)
        {
            first.SetTimeRangeAndClampTimerTime(new TimeRange(recordRange.From, first.End()));
        }
        SessionMesg last = sessions[^1];
        if (last.End() < recordRange.To)
        {
            last.SetTimeRangeAndClampTimerTime(new TimeRange(last.Start(), recordRange.To));
        }
    }

    /// <summary>
    /// Each summary runs from its own start to the next one's start, and the last keeps its end; a
    /// summary changes only when off by more than AlignTolerance.
    /// </summary>
    private static void MakeAbut<T>(List<T> summaries) where T : ISummaryMesg
    {
        for (int i = 0; i < summaries.Count; i++)
        {
            DateTime end = i + 1 < summaries.Count ? summaries[i + 1].Start() : summaries[i].End();
            SetTimeRangeWhenOff(summaries[i], new TimeRange(summaries[i].Start(), end));
        }
    }

    /// <summary>
    /// Laps are first nudged to abutting ranges, with the first starting at the session start and
    /// the last ending at the session end. If their elapsed times still differ from the session's
    /// by more than a second, every lap is forced onto its range.
    /// </summary>
    private static void AlignLapsWithSession(List<LapMesg> laps, SessionMesg session)
    {
        List<TimeRange> ranges = [.. laps.Select((lap, i) =>
            new TimeRange(i == 0 ? session.Start() : lap.Start(), i + 1 < laps.Count ? laps[i + 1].Start() : session.End()))];
        for (int i = 0; i < laps.Count; i++)
        {
            SetTimeRangeWhenOff(laps[i], ranges[i]);
        }
        if (Math.Abs(laps.Sum(lap => lap.GetTotalElapsedTime() ?? 0d) - (session.GetTotalElapsedTime() ?? 0)) <= 1)
        {
            return;
        }
        for (int i = 0; i < laps.Count; i++)
        {
            laps[i].SetTimeRangeAndClampTimerTime(ranges[i]);
        }
    }

    private static void EndAtStart(ISummaryMesg summary) => summary.SetTimeRangeAndClampTimerTime(new TimeRange(summary.Start(), summary.Start()));

    private static bool HasLapTimerTimeSum(SessionMesg session, List<LapMesg> laps) => session.GetTotalTimerTime() is float timerTime && Math.Abs(timerTime - SumTimerTimes(laps)) <= 1;

    private static void SetMissingTimerTimeToElapsedTime(LapMesg lap)
    {
        if (lap.GetTotalTimerTime() == null && lap.GetTotalElapsedTime() is float elapsedTime)
        {
            lap.SetTotalTimerTime(elapsedTime);
        }
    }

    private static void SetTimerTimeToLapSum(SessionMesg session, List<LapMesg> laps)
    {
        if (!laps.Any() || HasLapTimerTimeSum(session, laps))
        {
            return;
        }
        session.SetTimerTimeWithinElapsedTime((float)SumTimerTimes(laps));
    }

    private static void CapTimerTimeAtElapsedTime(SessionMesg session, List<LapMesg> laps)
    {
        if (session.GetTotalTimerTime() is float timerTime && session.GetTotalElapsedTime() is float elapsedTime && timerTime > elapsedTime && Math.Abs(elapsedTime - SumTimerTimes(laps)) <= 1)
        {
            session.SetTotalTimerTime(elapsedTime);
        }
    }

    /// <summary>
    /// Gives new laps the session timer time that the old laps leave over, floored at zero and
    /// shared by elapsed time. For example, a session timer of 3600 s with old laps totalling 3000
    /// s leaves 600 s, so new laps of 300 s and 600 s elapsed get 200 s and 400 s. New laps with no
    /// elapsed time get zero.
    /// </summary>
    private static void GiveNewLapsUnaccountedTimerTime(List<LapMesg> newLaps, SessionMesg session, List<LapMesg> laps)
    {
        List<LapMesg> newAndThisSession = [.. laps.Where(newLaps.Contains)];
        if (!newAndThisSession.Any() || session.GetTotalTimerTime() is not float timerTime)
        {
            return;
        }
        double left = Math.Max(0, timerTime - SumTimerTimes([.. laps.Except(newAndThisSession)]));
        double total = newAndThisSession.Sum(lap => lap.GetTotalElapsedTime() ?? 0d);
        foreach (LapMesg lap in newAndThisSession)
        {
            double share = total > 0 ? left * (lap.GetTotalElapsedTime() ?? 0) / total : 0;
            lap.SetTimerTimeWithinElapsedTime((float)share);
        }
    }

    private static double SumTimerTimes(List<LapMesg> laps) => laps.Sum(lap => lap.GetTotalTimerTime() ?? 0d);

    private static void RemoveRecordsOutside(FitFile dest, List<SessionMesg> sessions)
    {
        if (!sessions.Any())
        {
            return;
        }
        DateTime from = sessions[0].Start() - RecordTolerance;
        DateTime to = sessions[^1].End() + RecordTolerance;
        dest.RemoveAll(dest.Records.Where(r => r.InstantOfTime() < from || r.InstantOfTime() > to).ToList());
    }

    /// <summary>
    /// The start counts as off if it is earlier than the range or more than a second later. The end
    /// counts as off if elapsed time is missing, or if End() or the elapsed end differs from the
    /// range end by more than a second.
    /// </summary>
    private static void SetTimeRangeWhenOff(ISummaryMesg summary, TimeRange range)
    {
        bool startIsOff = summary.Start() < range.From || (summary.Start() - range.From) > AlignTolerance;
        bool endIsOff = summary.GetTotalElapsedTime() == null || (summary.End() - range.To).Duration() > AlignTolerance || (summary.GetElapsedEnd() - range.To).Duration() > AlignTolerance;
        if (startIsOff || endIsOff)
        {
            summary.SetTimeRangeAndClampTimerTime(range);
        }
    }

    private static List<LapMesg> GetLapsOf(SessionMesg session, List<LapMesg> laps, List<SessionMesg> sessions) => [.. laps.Where(lap => FindSession(sessions, lap) == session)];

    /// <summary>
    /// Consecutive laps not contained in any session are grouped, with a new group at each sport
    /// change or after a contained lap.
    /// </summary>
    private static List<List<LapMesg>> GetLapsOutside(List<LapMesg> laps, List<SessionMesg> sessions)
    {
        List<List<LapMesg>> groups = [];
        LapMesg? prev = null;
        for (int i = 0; i < laps.Count; i++)
        {
            LapMesg lap = laps[i];
            if (sessions.Any(s => Contains(s, lap)))
            {
                prev = null;
                continue;
            }
            if (prev == null || lap.GetSport() != prev.GetSport())
            {
                groups.Add([]);
            }
            groups[^1].Add(lap);
            prev = lap;
        }
        return groups;
    }

    /// <summary>
    /// A lap starting exactly at a session's start counts as contained even when the session has
    /// zero length.
    /// </summary>
    private static bool Contains(SessionMesg session, LapMesg lap) => GetOverlap(session, lap) > TimeSpan.Zero || lap.Start() >= session.Start() && (lap.Start() < session.End() || lap.Start() == session.Start());

    /// <summary>
    /// Among containing sessions the one with most overlap wins; null when none contains the lap.
    /// </summary>
    private static SessionMesg? FindSession(List<SessionMesg> sessions, LapMesg lap) => sessions.Where(s => Contains(s, lap)).MaxBy(s => GetOverlap(s, lap));

    /// <summary>
    /// Negative when the two spans do not meet.
    /// </summary>
    private static TimeSpan GetOverlap(IDurationOfTime a, IDurationOfTime b) => (a.End() < b.End() ? a.End() : b.End()) - (a.Start() > b.Start() ? a.Start() : b.Start());

    /// <summary>
    /// First lap indices are running sums of lap counts, so laps of a session need to be
    /// consecutive in lap order. For example, sessions with 3 and 2 laps get first lap indices 0
    /// and 3.
    /// </summary>
    private static void IndexSummaries(List<LapMesg> laps, List<SessionMesg> sessions)
    {
        for (int i = 0; i < laps.Count; i++)
        {
            laps[i].SetMessageIndex((ushort)i);
        }
        int firstLapIndex = 0;
        for (int i = 0; i < sessions.Count; i++)
        {
            sessions[i].SetMessageIndex((ushort)i);
            int numLaps = GetLapsOf(sessions[i], laps, sessions).Count;
            sessions[i].SetFirstLapIndex((ushort)firstLapIndex);
            sessions[i].SetNumLaps((ushort)numLaps);
            firstLapIndex += numLaps;
        }
    }

    private static void InsertInOrder<T>(FitFile dest, T summary) where T : Mesg, IDurationOfTime
    {
        // The new message is inserted before the first message of the same kind that starts later,
        // or appended when there is none.
        Mesg? firstLaterOne = Enumerable.OfType<T>(dest.MessagesByDefinition.TryGetValue(summary.Num, out var messages) ? messages : []).FirstOrDefault(m => m.Start() > summary.Start());
        if (firstLaterOne == null)
        {
            dest.Add(summary);
        }
        else
        {
            dest.InsertEvents(dest.IndexOf(firstLaterOne), summary);
        }
    }

    private static void AddMissingSports(FitFile dest, List<SessionMesg> sessions)
    {
        List<SportMesg> sports = dest.Get<SportMesg>();
        foreach (SessionMesg session in sessions.Where(s => s.GetSport() != null))
        {
            if (!sports.Any(s => s.GetSport() == session.GetSport() && s.GetSubSport() == session.GetSubSport()))
            {
                SportMesg newSport = new();
                newSport.SetSport(session.GetSport());
                newSport.SetSubSport(session.GetSubSport());
                dest.Add(newSport);
                // Added to the local list as well, so a later session with the same sport and
                // sub-sport adds no second message.
                sports.Add(newSport);
            }
        }
    }

    /// <summary>
    /// Placeholder record with the given timestamp and zero position, distance, speed, heart rate
    /// and cadence.
    /// </summary>
    private static RecordMesg GetFakeRecord(Dynastream.Fit.DateTime when)
    {
        RecordMesg record = new();
        record.SetTimestamp(when);
        record.SetPositionLat(0);
        record.SetPositionLong(0);
        record.SetDistance(0f);
        record.SetSpeed(0f);
        record.SetHeartRate(0);
        record.SetCadence(0);
        return record;
    }
}
