/*
 * Helpers that read time, position and speed or cadence values from FIT messages, treating a field
 * that holds its base type's invalid value as absent. Timestamps come from field 253 as FIT
 * seconds and become System.DateTime values. Where a plain DateTime is needed, a missing time
 * becomes DateTime.MinValue, so such messages sort ahead of timed ones in both comparers. The
 * DebugLog methods print decoder events only in DEBUG builds.
 */
using System.Diagnostics;
using Dynastream.Fit;
using DateTime = System.DateTime;

namespace GalroVex.Data.Fit;

/// <summary>Time, position and value helpers on FIT messages.</summary>
public static class MessageExtensions
{
    /// <summary>
    /// GetAbsoluteTimestamp and GetTimestampSeconds both read this field.
    /// </summary>
    private const byte TimestampFieldNum = 253;

    /// <summary>The message's timestamp, or <see cref="DateTime.MinValue"/> when it has none.</summary>
    public static DateTime InstantOfTime(this Mesg mesg) => mesg.GetAbsoluteTimestamp() ?? DateTime.MinValue;

    /// <summary>
    /// A missing start or timestamp gives DateTime.MinValue rather than null.
    /// </summary>
    public static DateTime Start(this IDurationOfTime duration) => duration.GetStartTime()?.GetDateTime() ?? DateTime.MinValue;

    public static DateTime End(this IDurationOfTime duration) => duration.GetTimestamp()?.GetDateTime() ?? DateTime.MinValue;

    public static DateTime End(this EventMesg e) => e.InstantOfTime();

    /// <summary>
    /// Null when the message lacks the field or its first value is the invalid value.
    /// </summary>
    public static DateTime? GetAbsoluteTimestamp(this Mesg mesg) => mesg.GetField(TimestampFieldNum)?.GetAbsoluteTime(0);

    /// <summary>The value at <paramref name="index"/> read as FIT seconds, or null when absent or invalid.</summary>
    public static DateTime? GetAbsoluteTime(this FieldBase field, int index) =>
        field.GetRawValue(index) is { } raw && !IsInvalid(field, raw)
            ? new Dynastream.Fit.DateTime(Convert.ToUInt32(raw)).GetDateTime()
            : null;

    /// <summary>
    /// Returns the seconds count itself, unlike GetAbsoluteTimestamp, which converts it to a
    /// DateTime.
    /// </summary>
    public static uint? GetTimestampSeconds(this Mesg mesg) =>
        mesg.GetValidFieldValue(TimestampFieldNum) is { } value ? Convert.ToUInt32(value) : null;

    /// <summary>The field's value, or null when the field is absent or holds its invalid value.</summary>
    public static object? GetValidFieldValue(this Mesg mesg, byte num) =>
        mesg.GetField(num) is { } field && field.GetRawValue(0) is { } raw && !IsInvalid(field, raw)
            ? field.GetValue(0)
            : null;

    /// <summary>
    /// The type byte is masked down to its base type, whose invalid value marks a field as unset.
    /// </summary>
    private static bool IsInvalid(FieldBase field, object raw) =>
        raw.Equals(Dynastream.Fit.Fit.BaseType[field.Type & (byte)Dynastream.Fit.Fit.BaseTypeField.Mask].invalidValue);

    public static bool HasPosition(this RecordMesg record) => record.GetPositionLat() != null && record.GetPositionLong() != null;

    public static bool HasStartPosition(this LapMesg lap) => lap.GetStartPositionLat() != null && lap.GetStartPositionLong() != null;

    public static bool HasEndPosition(this LapMesg lap) => lap.GetEndPositionLat() != null && lap.GetEndPositionLong() != null;

    /// <summary>Inclusive at both ends; a message without a timestamp is never between.</summary>
    public static bool IsBetween(this Mesg mesg, DateTime after, DateTime before) =>
        mesg.GetAbsoluteTimestamp() is { } time && after <= time && time <= before;

    /// <summary>
    /// Enhanced speed wins when both are present, and plain speed is the fallback.
    /// </summary>
    public static float? GetEnhancedSpeedOrSpeed(this RecordMesg record) => record.GetEnhancedSpeed() ?? record.GetSpeed();

    /// <summary>Cadence plus its fractional part.</summary>
    public static float? GetFullCadence(this RecordMesg record) =>
        record.GetCadence() is { } cadence ? cadence + (record.GetFractionalCadence() ?? 0) : null;

    /// <summary>
    /// Usable as a Comparison for List.Sort, with ties left in no guaranteed order.
    /// </summary>
    public static int SortByStartTime(IDurationOfTime a, IDurationOfTime b) => a.Start().CompareTo(b.Start());

    public static int SortByTimestamp(Mesg a, Mesg b) => a.InstantOfTime().CompareTo(b.InstantOfTime());

    /// <summary>
    /// Calls and their argument evaluation are removed in builds without DEBUG defined.
    /// </summary>
    [Conditional("DEBUG")]
    public static void DebugLog(this MesgEventArgs e) => Debug.WriteLine($"Mesg {e.mesg.Name} ({e.mesg.Num}) local {e.mesg.LocalNum}");

    [Conditional("DEBUG")]
    public static void DebugLog(this MesgDefinitionEventArgs e) =>
        Debug.WriteLine($"Definition {e.mesgDef.GlobalMesgNum} local {e.mesgDef.LocalMesgNum}, {e.mesgDef.NumFields} fields");
}
