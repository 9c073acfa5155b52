/*
 * Repairs a FIT activity by dropping duplicate messages, rebuilding records, and rebuilding the
 * activity around the plausible records received, then passing the result through
 * FollowSiteRulesEdit.
 */
namespace GalroVex.Data.Fit.Edits;

public class AdditiveRepairEdit(FitFile fit, string fileName, System.TimeZoneInfo timeZone) : Repair
{
    public override FitFile Apply()
    {
        var current = Repair.DropDuplicateMessages(fit);
        Repair.RebuildRecordsFromLengths(current);
        var received = RecordRun.Parse(current.Get<Dynastream.Fit.RecordMesg>().Where(RecordRun.IsPlausible).ToList());
        var activityStart = current.GetStartTime();
        var firstReceivedTime = received.Records
            .Select(record => record.GetAbsoluteTimestamp())
            .FirstOrDefault(time => time.HasValue);
        // The first timestamped record replaces the activity start when it lies before it or more
        // than RecordRun.MaxGap after it; otherwise the recorded start stands.
        var start = firstReceivedTime is { } firstTime
            && (firstTime < activityStart || firstTime - activityStart > RecordRun.MaxGap)
            ? firstTime
            : activityStart;
        // Without received records the file's end time is used.
        var end = received.Records.LastOrDefault() is { } lastRecord
            ? lastRecord.InstantOfTime()
            : current.GetEndTime();

        var built = ActivityBuilder.Build(current, received, DateTime.MinValue, DateTime.MaxValue, start, end, current.GetLocalOffset(fileName, timeZone));

        return new FollowSiteRulesEdit(built).Apply();
    }
}
