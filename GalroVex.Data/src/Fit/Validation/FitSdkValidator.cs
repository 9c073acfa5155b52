/*
 * Runs a set of checks over a decoded FIT activity file. Each public method takes the FitFile and
 * a display name and returns one FitSdkValidationResult, carrying a Required or Optional level and
 * a status such as Passed, Failed, Warning or Skipped. Checks fetch message lists with
 * fit.Get<T>() and read fields by number through GetValidFieldValue, converted by GetLong and
 * GetFloat. Many public checks delegate to shared private routines for timestamp presence, message
 * index order, totals against summed parts, and start/end adjacency. Those routines use GetEndTime
 * for end times and GetLaps to cut each session's laps. The only shared state is the manufacturer
 * set, built once from the SDK constants.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Dynastream.Fit;

namespace GalroVex.Data.Fit.Validation;

/// <summary>
/// Holds only stateless checks, so they can run in any order and any number of times on the same
/// FitFile. Checks that need a message which is absent either return null or return a Skipped
/// result, depending on the method.
/// </summary>
internal static class FitSdkValidator
{
    /// <summary>
    /// Field numbers shared by several message types, so one constant serves sessions, laps,
    /// records and device info alike.
    /// </summary>
    private const byte TimestampNum = 253;
    private const byte MessageIndexNum = 254;

    /// <summary>
    /// Local time offset bounds in seconds: -12 h is -43200 and +14 h is 50400.
    /// ValidateActivityLocalTimestamp checks local_timestamp - timestamp against them, inclusive at
    /// both ends.
    /// </summary>
    private const long MinLocalOffset = -12 * 3600;
    /// <summary>
    /// Inclusive bounds: an offset of exactly 50400 passes and 50401 fails.
    /// </summary>
    private const long MaxLocalOffset = 14 * 3600;

    /// <summary>
    /// Compared against the absolute difference in ValidateFieldSum and is inclusive, so totals of
    /// 3600.0 and 3601.0 still pass.
    /// </summary>
    internal const double SumToleranceSeconds = 1.0;
    /// <summary>
    /// Lets a lap end, or the last record, run up to one second past the session end, and lets the
    /// first record sit one second before the session start.
    /// </summary>
    internal const long RecordToleranceSeconds = 1;
    /// <summary>
    /// Applied in both directions in ValidateSequentialAndAbut, so a gap and an overlap of more
    /// than two seconds both fail.
    /// </summary>
    internal const long AbutToleranceSeconds = 2;

    /// <summary>Dynastream manufacturer IDs, derived from the Dynastream.Fit.Manufacturer constants.</summary>
    private static readonly HashSet<ushort> KnownManufacturers = typeof(Dynastream.Fit.Manufacturer)
        .GetFields()
        .Where(f => f.IsLiteral && f.FieldType == typeof(ushort) && f.Name != "Invalid")
        .Select(f => (ushort)f.GetRawConstantValue())
        .ToHashSet();

    // -------------------------------------------------------------------------
    // Field value helpers
    // -------------------------------------------------------------------------

    private static bool IsNull(Mesg mesg, byte num) => mesg.GetValidFieldValue(num) == null;

    /// <summary>
    /// Converts through double and then truncates toward zero, so an elapsed time of 3599.9 becomes
    /// 3599. End times built from it therefore lose any fractional second. Returns null only when
    /// GetValidFieldValue yields null.
    /// </summary>
    private static long? GetLong(Mesg mesg, byte num)
    {
        var v = mesg.GetValidFieldValue(num);
        if (v == null) return null;
        return (long)Convert.ToDouble(v);
    }

    private static float? GetFloat(Mesg mesg, byte num)
    {
        var v = mesg.GetValidFieldValue(num);
        if (v == null) return null;
        return (float)Convert.ToDouble(v);
    }

    // -------------------------------------------------------------------------
    // Message End Time helpers
    // -------------------------------------------------------------------------

    /// <summary>Computes the end time of a session or lap (start_time + total_elapsed_time).</summary>
    private static long? GetEndTime(Mesg mesg, byte startNum, byte elapsedNum)
    {
        // Both parts come from GetLong, so the fractional part of the elapsed time is dropped
        // before adding. For example, start 1000 plus elapsed 599.8 gives 1599.
        var start = GetLong(mesg, startNum);
        var elapsed = GetLong(mesg, elapsedNum);
        // A null from either field makes the whole end time null. Callers that use .Value first
        // rule this out with their own null checks.
        if (start == null || elapsed == null) return null;
        return start.Value + elapsed.Value;
    }

    /// <summary>
    /// Sessions and laps both read start time from field 2 and elapsed time from field 7, so the
    /// two overloads share one body.
    /// </summary>
    private static long? GetEndTime(SessionMesg s) => GetEndTime(s, 2, 7);
    private static long? GetEndTime(LapMesg l) => GetEndTime(l, 2, 7);

    /// <summary>
    /// Returns the laps belonging to a session, applying the session's first-lap-index / num-laps
    /// slice. Returns an empty list if the session's lap indexes are null.
    /// </summary>
    private static IReadOnlyList<LapMesg> GetLaps(SessionMesg session, IReadOnlyList<LapMesg> laps)
    {
        // Field 25 is the first lap index and field 26 the lap count, the same pair
        // HasNullLapIndexes tests.
        var start = GetLong(session, 25);
        var count = GetLong(session, 26);
        if (start == null || count == null)
            return new List<LapMesg>();
        // Skip and Take never throw on out-of-range values. For example, start 5 with count 3 over
        // four laps yields an empty list, and start 2 with count 5 yields laps 2 and 3.
        return laps.Skip((int)start.Value).Take((int)count.Value).ToList();
    }

    // -------------------------------------------------------------------------
    // Result factory helpers
    // -------------------------------------------------------------------------

    private static FitSdkValidationResult BuildRequired(string name, SdkStatus status, string? description = null) =>
        new(name, SdkLevel.Required, status, description);

    /// <summary>
    /// The two factories differ only in the SdkLevel they stamp on the result. The description is
    /// left null when none is passed.
    /// </summary>
    private static FitSdkValidationResult BuildOptional(string name, SdkStatus status, string? description = null) =>
        new(name, SdkLevel.Optional, status, description);

    // =========================================================================
    // File ID checks
    // =========================================================================

    public static FitSdkValidationResult ValidateFileIdExists(FitFile fit, string name) =>
        BuildRequired(name, fit.Get<FileIdMesg>().Count > 0 ? SdkStatus.Passed : SdkStatus.Failed);

    /// <summary>
    /// Returns null rather than Failed when there is no file_id message at all, leaving that case
    /// to ValidateFileIdExists.
    /// </summary>
    public static FitSdkValidationResult? ValidateFileIdIsFirst(FitFile fit, string name)
    {
        if (fit.Get<FileIdMesg>().Count == 0) return null;

        // Walks the raw decode events in file order rather than the typed lists, because only the
        // events keep the position of each message. Pad messages are skipped, so padding ahead of
        // file_id does not count against it.
        var firstMsg = fit.Events
            .OfType<MesgEventArgs>()
            .Select(e => e.mesg)
            .Where(m => m.Num != MesgNum.Pad)
            .FirstOrDefault();

        // When there are no message events at all, firstMsg is null and the comparison is false,
        // so the check fails.
        return BuildRequired(name, firstMsg?.Num == MesgNum.FileId ? SdkStatus.Passed : SdkStatus.Failed);
    }

    public static FitSdkValidationResult? ValidateFileIdType(FitFile fit, string name)
    {
        var mesg = fit.Get<FileIdMesg>().FirstOrDefault();
        if (mesg == null) return null;

        // The raw value is narrowed to byte before the enum cast. A missing Type leaves file null,
        // which fails the Activity comparison and is passed to FormatEnumName for the message.
        var file = GetLong(mesg, FileIdMesg.FieldDefNum.Type) is { } raw ? (Dynastream.Fit.File?)(byte)raw : null;
        return file == Dynastream.Fit.File.Activity
            ? BuildRequired(name, SdkStatus.Passed)
            : BuildRequired(name, SdkStatus.Failed,
                $"Expected Type: Activity, actual Type: {JavaText.FormatEnumName(file)}.");
    }

    public static FitSdkValidationResult? ValidateFileIdManufacturer(FitFile fit, string name)
    {
        var mesg = fit.Get<FileIdMesg>().FirstOrDefault();
        if (mesg == null) return null;

        // A missing manufacturer is a hard failure, while an unrecognised one only warns, even
        // though both results are at Required level.
        if (GetLong(mesg, FileIdMesg.FieldDefNum.Manufacturer) is not { } id)
            return BuildRequired(name, SdkStatus.Failed, "Manufacturer Id is null.");

        // The id is narrowed to ushort to match the element type of KnownManufacturers.
        return KnownManufacturers.Contains((ushort)id)
            ? BuildRequired(name, SdkStatus.Passed)
            : BuildRequired(name, SdkStatus.Warning, $"Unknown Manufacturer Id {id}.");
    }

    public static FitSdkValidationResult? ValidateFileIdTimeCreated(FitFile fit, string name)
    {
        var mesg = fit.Get<FileIdMesg>().FirstOrDefault();
        if (mesg == null) return null;

        // Only the presence of time_created is checked. Its value is not compared against
        // anything.
        return !IsNull(mesg, FileIdMesg.FieldDefNum.TimeCreated)
            ? BuildRequired(name, SdkStatus.Passed)
            : BuildRequired(name, SdkStatus.Failed, "Time Created is null.");
    }

    // =========================================================================
    // Activity checks
    // =========================================================================

    public static FitSdkValidationResult ValidateActivityExists(FitFile fit, string name) =>
        BuildRequired(name, fit.Get<ActivityMesg>().Count > 0 ? SdkStatus.Passed : SdkStatus.Failed);

    public static FitSdkValidationResult? ValidateActivityTimestamp(FitFile fit, string name)
    {
        var mesg = fit.Get<ActivityMesg>().FirstOrDefault();
        if (mesg == null) return null;

        // Like the other presence checks, this tests only for a valid value, not for a plausible
        // time.
        return !IsNull(mesg, TimestampNum)
            ? BuildRequired(name, SdkStatus.Passed)
            : BuildRequired(name, SdkStatus.Failed, "Timestamp is null.");
    }

    public static FitSdkValidationResult? ValidateActivityLocalTimestamp(FitFile fit, string name)
    {
        var mesg = fit.Get<ActivityMesg>().FirstOrDefault();
        if (mesg == null) return null;

        // Each missing field gets its own failure message, and local_timestamp is tested first.
        if (GetLong(mesg, ActivityMesg.FieldDefNum.LocalTimestamp) is not { } localTs)
            return BuildRequired(name, SdkStatus.Failed, "Local Timestamp is null.");

        if (GetLong(mesg, TimestampNum) is not { } ts)
            return BuildRequired(name, SdkStatus.Failed, "Activity Timestamp is null");

        // The difference is local minus UTC seconds. For example, a local_timestamp 3600 ahead of
        // timestamp gives diff 3600 (UTC+1) and passes, while -43201 fails.
        var diff = localTs - ts;
        return diff is >= MinLocalOffset and <= MaxLocalOffset
            ? BuildRequired(name, SdkStatus.Passed)
            : BuildRequired(name, SdkStatus.Failed, "Local Timestamp is not within the tolerated range of [-12,14] hours.");
    }

    /// <summary>
    /// Compares the first activity against the sum of every session in the file, not a slice. When
    /// the file has no sessions, ValidateFieldSum returns Skipped.
    /// </summary>
    public static FitSdkValidationResult? ValidateActivityTotalTimerTime(FitFile fit, string name)
    {
        var activity = fit.Get<ActivityMesg>().FirstOrDefault();
        if (activity == null) return null;

        return ValidateFieldSum(name, activity, fit.Get<SessionMesg>(),
            totalName: "Activity", partName: "Session",
            field: "total_timer_time",
            totalNum: ActivityMesg.FieldDefNum.TotalTimerTime, partNum: 8);
    }

    public static FitSdkValidationResult? ValidateActivitySessionCount(FitFile fit, string name)
    {
        var mesg = fit.Get<ActivityMesg>().FirstOrDefault();
        if (mesg == null) return null;

        // Optional level: both a missing count and a mismatch give Warning, never Failed.
        if (GetLong(mesg, ActivityMesg.FieldDefNum.NumSessions) is not { } count)
            return BuildOptional(name, SdkStatus.Warning, "Num Sessions is null.");

        // The count is compared against all SessionMesg entries. For example, num_sessions 2 with
        // three session messages warns.
        return count == fit.Get<SessionMesg>().Count
            ? BuildOptional(name, SdkStatus.Passed)
            : BuildOptional(name, SdkStatus.Warning,
                $"Num Sessions does not match the actual number of Sessions messages found in the file.");
    }

    // =========================================================================
    // Session checks
    // =========================================================================

    public static FitSdkValidationResult ValidateSessionExists(FitFile fit, string name) =>
        BuildRequired(name, fit.Get<SessionMesg>().Count > 0 ? SdkStatus.Passed : SdkStatus.Failed);

    public static FitSdkValidationResult ValidateSessionTimestamps(FitFile fit, string name) =>
        ValidateTimestamps(name, fit.Get<SessionMesg>(), "Session");

    public static FitSdkValidationResult ValidateSessionStartTime(FitFile fit, string name)
    {
        var sessions = fit.Get<SessionMesg>();
        if (sessions.Count == 0) return BuildRequired(name, SdkStatus.Skipped);

        // A session fails if it is missing any one of timestamp, field 2 or field 7. These are the
        // fields the end-time and lap checks depend on.
        return sessions.Any(s => IsNull(s, TimestampNum) || IsNull(s, 2) || IsNull(s, 7))
            ? BuildRequired(name, SdkStatus.Failed,
                "One or more Session messages contain a null Start Time, Timestamp and/or a null Total Elapsed Time.")
            : BuildRequired(name, SdkStatus.Passed);
    }

    public static FitSdkValidationResult ValidateSessionTimerAndElapsed(FitFile fit, string name)
    {
        var sessions = fit.Get<SessionMesg>();
        if (sessions.Count == 0) return BuildRequired(name, SdkStatus.Skipped);

        // Fields 8 and 7 are checked for null up front, so the loop below can use ! safely.
        if (sessions.Any(s => IsNull(s, 8) || IsNull(s, 7)))
            return BuildRequired(name, SdkStatus.Failed,
                "One or more Session messages contain a null Start Time and/or a null Timestamp.");

        foreach (var session in sessions)
        {
            var timer = GetFloat(session, 8)!.Value;
            var elapsed = GetFloat(session, 7)!.Value;

            // Equal values pass. Only a timer time strictly greater than the elapsed time fails,
            // and the first such session stops the scan.
            if (elapsed < timer)
                return BuildRequired(name, SdkStatus.Failed,
                    $"Session message Total Timer Time {JavaText.FormatFloat(timer)} >  Total Elapsed Time{JavaText.FormatFloat(elapsed)}.");
        }

        return BuildRequired(name, SdkStatus.Passed);
    }

    /// <summary>
    /// Requires the sessions, in file order, to cover the laps contiguously from index 0 with no
    /// gaps or overlaps.
    /// </summary>
    public static FitSdkValidationResult? ValidateSessionLapIndexes(FitFile fit, string name)
    {
        var sessions = fit.Get<SessionMesg>();
        var lapCount = fit.Get<LapMesg>().Count;

        if (sessions.Count == 0 || lapCount == 0)
            return BuildRequired(name, SdkStatus.Skipped, "No Session messages exist and/or no Lap messages exist.");

        if (sessions.Any(HasNullLapIndexes))
            return BuildRequired(name, SdkStatus.Failed,
                "One or more Session messages contain a null First Lap Index value and/or null Num Lap value.");

        // Running total of the laps claimed so far. It is also the first lap index the next
        // session must declare.
        var expectedStart = 0L;
        foreach (var session in sessions)
        {
            // Null indexes were already rejected, so this compares real values. For example,
            // sessions (first 0, num 3) and (first 3, num 2) pass this step, while a second
            // session starting at 4 fails.
            if (GetLong(session, 25) != expectedStart)
                return BuildRequired(name, SdkStatus.Failed,
                    "One or more Session messages contains an invlaid First Lap Index value.");

            expectedStart += GetLong(session, 26)!.Value;
        }

        // After the loop the total must equal the lap count. With the example above, 5 claimed
        // laps against 5 lap messages passes, and against 6 it fails.
        return expectedStart != lapCount
            ? BuildRequired(name, SdkStatus.Failed,
                "Sum of Session messages Num Laps values is not equal to total number of Lap messages found in the file.")
            : BuildRequired(name, SdkStatus.Passed);
    }

    /// <summary>
    /// Field 8 of the session is paired with the lap's TotalTimerTime, compared per session over
    /// that session's own lap slice.
    /// </summary>
    public static FitSdkValidationResult? ValidateSessionTotalTimerTime(FitFile fit, string name) =>
        ValidateSessionSum(fit, name, field: "total_timer_time",
            sessionNum: 8, lapNum: LapMesg.FieldDefNum.TotalTimerTime);

    /// <summary>
    /// Both sides use field 7, the elapsed time that GetEndTime also reads.
    /// </summary>
    public static FitSdkValidationResult? ValidateSessionTotalElapsedTime(FitFile fit, string name) =>
        ValidateSessionSum(fit, name, field: "total_elapsed_time",
            sessionNum: 7, lapNum: 7);

    /// <summary>
    /// Field 5 must be present on every session. Its value is not checked.
    /// </summary>
    public static FitSdkValidationResult ValidateSessionSport(FitFile fit, string name)
    {
        var sessions = fit.Get<SessionMesg>();
        if (sessions.Count == 0) return BuildRequired(name, SdkStatus.Skipped);

        return sessions.Any(s => IsNull(s, 5))
            ? BuildRequired(name, SdkStatus.Failed, "One or more Session messages contain a null Sport value.")
            : BuildRequired(name, SdkStatus.Passed);
    }

    /// <summary>
    /// The optional counterpart for field 6: a missing value warns instead of failing.
    /// </summary>
    public static FitSdkValidationResult ValidateSessionSubSport(FitFile fit, string name)
    {
        var sessions = fit.Get<SessionMesg>();
        if (sessions.Count == 0) return BuildOptional(name, SdkStatus.Skipped);

        return sessions.Any(s => IsNull(s, 6))
            ? BuildOptional(name, SdkStatus.Warning,
                "One or more Session messages contain a null Sub Sport value. Set Sub Sport value to 'generic' if unknown.")
            : BuildOptional(name, SdkStatus.Passed);
    }

    /// <summary>
    /// Sessions use the same field 2 / field 7 pair as laps for start and elapsed time.
    /// </summary>
    public static FitSdkValidationResult ValidateSessionsAbut(FitFile fit, string name) =>
        ValidateSequentialAndAbut(name, fit.Get<SessionMesg>(), "Session", 2, 7);

    /// <summary>
    /// Message index n must sit at list position n, starting from 0.
    /// </summary>
    public static FitSdkValidationResult ValidateSessionMessageIndexes(FitFile fit, string name) =>
        ValidateMessageIndexes(name, fit.Get<SessionMesg>(), "Session");

    // =========================================================================
    // Lap checks
    // =========================================================================

    public static FitSdkValidationResult ValidateLapExists(FitFile fit, string name) =>
        BuildRequired(name, fit.Get<LapMesg>().Count > 0 ? SdkStatus.Passed : SdkStatus.Failed);

    public static FitSdkValidationResult ValidateLapMessageIndexes(FitFile fit, string name) =>
        ValidateMessageIndexes(name, fit.Get<LapMesg>(), "Lap");

    /// <summary>
    /// Checks each lap against the session that claims it through first lap index and lap count. It
    /// does not check laps that no session claims.
    /// </summary>
    public static FitSdkValidationResult? ValidateLapStartAndEnd(FitFile fit, string name)
    {
        var sessions = fit.Get<SessionMesg>();
        var laps = fit.Get<LapMesg>();

        if (sessions.Count == 0 || laps.Count == 0)
            return BuildRequired(name, SdkStatus.Skipped);

        // The null checks run first, in this order, so the later .Value calls cannot throw. Each
        // kind of missing data gets its own message.
        if (sessions.Any(s => IsNull(s, 2) || IsNull(s, TimestampNum) || IsNull(s, 7)))
            return BuildRequired(name, SdkStatus.Failed,
                "One or more Session messages contain a null Start Time, Timestamp and/or null Total Elapsed Time.");

        if (sessions.Any(HasNullLapIndexes))
            return BuildRequired(name, SdkStatus.Failed,
                "One or more Session messages contain a null First Lap Index value and/or a null Num Lap value.");

        if (laps.Any(l => IsNull(l, 2) || IsNull(l, TimestampNum) || IsNull(l, 7)))
            return BuildRequired(name, SdkStatus.Failed,
                "One or more Lap messages contain a null Start Time, Total Elapsed Time and/or a null Timestamp.");

        foreach (var session in sessions)
        {
            var sessionStart = GetLong(session, 2)!.Value;
            var sessionEnd = GetEndTime(session)!.Value;

            // A session whose slice is out of range gets an empty list from GetLaps, so it adds no
            // lap checks.
            foreach (var lap in GetLaps(session, laps))
            {
                var lapStart = GetLong(lap, 2)!.Value;
                var lapEnd = GetEndTime(lap)!.Value;

                // A lap may not start even one second before its session, but may end up to one
                // second after it. For example, with a session 1000 to 1600, a lap ending at 1601
                // passes, 1602 fails, and a lap starting at 999 fails.
                if (lapStart < sessionStart || lapEnd - sessionEnd > RecordToleranceSeconds)
                    return BuildRequired(name, SdkStatus.Failed,
                        "One or more Lap messages contain an incorrect Start Time and/or an incorrect 'End Time' relative to the Session message.");
            }
        }

        return BuildRequired(name, SdkStatus.Passed);
    }

    public static FitSdkValidationResult? ValidateLapsAbut(FitFile fit, string name) =>
        ValidateSequentialAndAbut(name, fit.Get<LapMesg>(), "Lap", 2, 7);

    // =========================================================================
    // Record checks
    // =========================================================================

    public static FitSdkValidationResult? ValidateRecordsWithinSessions(FitFile fit, string name)
    {
        // Only the first session's start, the last session's end, and the first and last records
        // are compared. This relies on both lists being in time order, which
        // ValidateRecordsChronological checks separately.
        var sessions = fit.Get<SessionMesg>();
        var records = fit.Get<RecordMesg>();

        if (sessions.Count == 0 || records.Count == 0)
            return BuildRequired(name, SdkStatus.Skipped);

        var sessionStart = GetLong(sessions[0], 2);
        // The last session's end comes from start plus truncated elapsed, so it can be up to one
        // second short of the real end. The record tolerance covers that.
        var sessionEnd = GetEndTime(sessions[^1]);

        if (sessionStart == null || sessionEnd == null)
            return BuildRequired(name, SdkStatus.Failed,
                "One or more Session Messages contain a null Start Time and/or a null 'End Time'.");

        var firstRecord = GetLong(records[0], TimestampNum);
        var lastRecord = GetLong(records[^1], TimestampNum);

        if (firstRecord == null || lastRecord == null)
            return BuildRequired(name, SdkStatus.Failed,
                "One or more Record messages contain a null Timestamp.");

        // Lifted arithmetic on long? is safe here because the nulls were ruled out above. For
        // example, with session start 1000, a first record at 999 passes and one at 998 fails.
        if (firstRecord - sessionStart < -RecordToleranceSeconds)
            return BuildRequired(name, SdkStatus.Failed,
                "One or more Record message Timestamps is earlier than Session Start Time.");

        // For example, with session end 1600, a last record at 1601 passes and one at 1602 fails.
        if (lastRecord - sessionEnd > RecordToleranceSeconds)
            return BuildRequired(name, SdkStatus.Failed,
                "One or more Record message Timestamps is later than Session 'End Time'.");

        return BuildRequired(name, SdkStatus.Passed);
    }

    public static FitSdkValidationResult? ValidateRecordsChronological(FitFile fit, string name)
    {
        var records = fit.Get<RecordMesg>();
        if (records.Count == 0) return BuildRequired(name, SdkStatus.Skipped);

        // Every record needs a timestamp, not just the first and last, because every one is
        // compared below.
        if (records.Any(r => IsNull(r, TimestampNum)))
            return BuildRequired(name, SdkStatus.Failed, "One or more Record messages contain a null Timestamp.");

        // The loop starts at record 0 again, so the first pass compares that record with itself
        // and always passes.
        var previous = GetLong(records[0], TimestampNum)!.Value;
        foreach (var record in records)
        {
            var current = GetLong(record, TimestampNum)!.Value;
            // Timestamps only need to be non-decreasing, so repeated equal timestamps pass.
            if (previous > current)
                return BuildRequired(name, SdkStatus.Failed, "One or more Record messages are not sequential.");
            previous = current;
        }

        return BuildRequired(name, SdkStatus.Passed);
    }

    // =========================================================================
    // Device Info checks
    // =========================================================================

    public static FitSdkValidationResult ValidateDeviceInfoTimestamps(FitFile fit, string name) =>
        ValidateTimestamps(name, fit.Get<DeviceInfoMesg>(), "Device Info");

    public static FitSdkValidationResult ValidateDeviceInfoCreator(FitFile fit, string name)
    {
        var mesgs = fit.Get<DeviceInfoMesg>();
        if (mesgs.Count == 0) return BuildRequired(name, SdkStatus.Skipped);

        // A missing device index fails before the creator test, so the Any below sees only real
        // values.
        if (mesgs.Any(m => IsNull(m, DeviceInfoMesg.FieldDefNum.DeviceIndex)))
            return BuildRequired(name, SdkStatus.Failed,
                "One or more Device Info messages contain a null Device Index value.");

        // Passes as soon as any one device_info has device index 0. Other indexes on other
        // messages do not matter.
        return mesgs.Any(m => GetLong(m, DeviceInfoMesg.FieldDefNum.DeviceIndex) == 0)
            ? BuildRequired(name, SdkStatus.Passed)
            : BuildRequired(name, SdkStatus.Failed,
                "At least one Device Info message Device Index field needs to be set to Creator.");
    }

    public static FitSdkValidationResult ValidateDeviceInfoManufacturer(FitFile fit, string name)
    {
        var mesgs = fit.Get<DeviceInfoMesg>();
        if (mesgs.Count == 0) return BuildOptional(name, SdkStatus.Skipped);

        // Optional level: both a missing and an unknown manufacturer give Warning.
        if (mesgs.Any(m => IsNull(m, 2)))
            return BuildOptional(name, SdkStatus.Warning,
                "One or more Device Info messages contain a null Manufacturer Id.");

        // The null check above guarantees the value exists. It is narrowed to ushort for the
        // lookup, as in ValidateFileIdManufacturer.
        return mesgs.Any(m => !KnownManufacturers.Contains((ushort)GetLong(m, 2)!.Value))
            ? BuildOptional(name, SdkStatus.Warning,
                "One or more Device Info messages contain an unknown Manufacturer Id.")
            : BuildOptional(name, SdkStatus.Passed);
    }

    // =========================================================================
    // Private helpers
    // =========================================================================

    private static bool HasNullLapIndexes(SessionMesg s) => IsNull(s, 25) || IsNull(s, 26);

    /// <summary>
    /// Shared by the session timer and elapsed sums. The caller's name labels only the early
    /// Skipped and Failed results. Results from the loop carry the name built by BuildSumName.
    /// </summary>
    private static FitSdkValidationResult? ValidateSessionSum(
        FitFile fit, string name, string field, byte sessionNum, byte lapNum)
    {
        var sessions = fit.Get<SessionMesg>();
        var laps = fit.Get<LapMesg>();

        if (sessions.Count == 0 || laps.Count == 0)
            return BuildRequired(name, SdkStatus.Skipped, "No Session messages exist and/or no Lap messages exist.");

        // This failure carries no description, unlike the other early exits.
        if (sessions.Any(s => IsNull(s, sessionNum)))
            return BuildRequired(name, SdkStatus.Failed);

        if (sessions.Any(HasNullLapIndexes))
            return BuildRequired(name, SdkStatus.Failed,
                "One or more Session messages contain a null First Lap Index value and/or null Num Lap value.");

        // Stays Passed only if no session is visited. Otherwise each session's result replaces it.
        var result = BuildRequired(name, SdkStatus.Passed);
        foreach (var session in sessions)
        {
            // Each session is summed over its own lap slice. A session whose slice is empty yields
            // Skipped from ValidateFieldSum.
            result = ValidateFieldSum(BuildSumName("Session", "Lap", field), session,
                GetLaps(session, laps), "Session", "Lap", field, sessionNum, lapNum);
            // Stops at the first failure. Any other status is kept only until the next session
            // overwrites it, so the last session decides the result when none fails.
            if (result.Status == SdkStatus.Failed) break;
        }
        return result;
    }

    /// <summary>
    /// For example, ("Session", "Lap", "total_timer_time") gives "Session Message total_timer_time
    /// is Equal to the Sum of Lap Messages total_timer_time Values".
    /// </summary>
    private static string BuildSumName(string totalName, string partName, string field) =>
        $"{totalName} Message {field} is Equal to the Sum of {partName} Messages {field} Values";

    private static FitSdkValidationResult ValidateFieldSum(
        string name, Mesg total, IReadOnlyList<Mesg> parts,
        string totalName, string partName, string field, byte totalNum, byte partNum)
    {
        // An empty part list is checked before the total, so a missing total with no parts still
        // gives Skipped.
        if (parts.Count == 0) return BuildRequired(name, SdkStatus.Skipped);

        if (GetFloat(total, totalNum) is not { } totalValue)
            return BuildRequired(name, SdkStatus.Failed, $"{totalName} Message contains a null {field}");

        if (parts.Any(p => IsNull(p, partNum)))
            return BuildRequired(name, SdkStatus.Failed, $"{partName}Message contains a null {field} value.");

        // Parts are widened to double before summing. For example, sessions of 1800.4 and 1799.9
        // sum to 3600.3, and an activity total of 3600.0 differs by 0.3 and passes.
        double sum = parts.Sum(p => (double)GetFloat(p, partNum)!.Value);
        return Math.Abs(totalValue - sum) > SumToleranceSeconds
            ? BuildRequired(name, SdkStatus.Failed,
                $"{totalName} message {field} does not equal the sum of {partName} messages {field} values.")
            : BuildRequired(name, SdkStatus.Passed);
    }

    private static FitSdkValidationResult ValidateMessageIndexes(
        string name, IReadOnlyList<Mesg> mesgs, string kind)
    {
        // Returns Skipped for an empty list. A single message is still checked, and its index must
        // be 0.
        if (mesgs.Count == 0) return BuildRequired(name, SdkStatus.Skipped);

        for (int i = 0; i < mesgs.Count; i++)
        {
            // The first message with a missing index ends the scan, even if earlier indexes
            // matched.
            if (GetLong(mesgs[i], MessageIndexNum) is not { } index)
                return BuildRequired(name, SdkStatus.Failed,
                    $"One or more {kind} messages contain a null Message Index value.");

            // Any gap, duplicate or reordering shows up as a mismatch. For example, indexes 0, 1,
            // 3 fail at position 2.
            if (index != i)
                return BuildRequired(name, SdkStatus.Failed, "Message Indexes are not sequential.");
        }

        return BuildRequired(name, SdkStatus.Passed);
    }

    private static FitSdkValidationResult ValidateTimestamps(
        string name, IReadOnlyList<Mesg> mesgs, string kind)
    {
        // Only presence is tested here. Order and range are checked elsewhere.
        if (mesgs.Count == 0) return BuildRequired(name, SdkStatus.Skipped);

        return mesgs.Any(m => IsNull(m, TimestampNum))
            ? BuildRequired(name, SdkStatus.Failed, $"One or more {kind} messages contain a null Timestamp.")
            : BuildRequired(name, SdkStatus.Passed);
    }

    /// <summary>
    /// Checks that a sequence of messages is sequential (no large gaps) and abuts (no overlaps).
    /// Used for Sessions and Laps which also share the same abut check.
    /// </summary>
    private static FitSdkValidationResult ValidateSequentialAndAbut(
        string name, IReadOnlyList<Mesg> mesgs, string kind, byte startNum, byte elapsedNum)
    {
        // With one message there is nothing to compare, so zero and one both give Skipped, with
        // the count in the description.
        if (mesgs.Count <= 1)
            return BuildRequired(name, SdkStatus.Skipped, $"Check requires two or more {kind} messages, found {mesgs.Count}.");

        // Checked for every message, including the first, whose end time seeds the comparison.
        if (mesgs.Any(m => IsNull(m, startNum) || IsNull(m, elapsedNum)))
            return BuildRequired(name, SdkStatus.Failed,
                $"One or more {kind} messages contain a null Start Time and/or a null Total Elapsed Time.");

        // End times come from GetEndTime, so each one loses the fraction of its elapsed time,
        // which the two-second tolerance absorbs.
        var prev = GetEndTime(mesgs[0], startNum, elapsedNum)!.Value;

        foreach (var msg in mesgs.Skip(1))
        {
            var start = GetLong(msg, startNum)!.Value;

            // For example, after a lap running from 1000 with elapsed 300 (end 1300), a next start
            // of 1302 passes, 1303 fails as a gap, and 1297 fails as an overlap.
            if (Math.Abs(start - prev) > AbutToleranceSeconds)
                return BuildRequired(name, SdkStatus.Failed,
                    $"{kind} messages are not sequential, or do not abut.");

            // Each message is compared only with the one just before it, so drift can build up
            // over many messages as long as each step stays within tolerance.
            prev = GetEndTime(msg, startNum, elapsedNum)!.Value;
        }

        return BuildRequired(name, SdkStatus.Passed);
    }
}
