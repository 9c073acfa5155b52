/*
 * Splits the lap that contains a given record into two laps at that record's time and rebuilds
 * each half from the records it covers. CanSplit and Apply share the same check in FindLapToSplit,
 * so Apply leaves the file unchanged exactly when CanSplit is false. Apply edits the passed file
 * in place and returns that same instance.
 */
using Dynastream.Fit;
using DateTime = System.DateTime;
using GalroVex.Data.Fit;
using GalroVex.Model.Extensions;

namespace GalroVex.Data.Fit.Edits
{
    public class SplitLapEdit(FitFile fit, RecordMesg rec) : IGalroVex
    {
        public const int FewestRecordsPerLap = 2;

        public static bool CanSplit(FitFile fit, RecordMesg rec) =>
            new SplitLapEdit(fit, rec).FindLapToSplit() != null;

        public FitFile Apply()
        {
            LapMesg? original = FindLapToSplit();
            if (original == null)
            {
                return fit;
            }

            DateTime splitAt = rec.InstantOfTime();
            // Both ranges include their end points, so the record at the split instant is counted
            // in both halves.
            List<RecordMesg> first = RecordsBetween(original.Start(), splitAt);
            List<RecordMesg> second = RecordsBetween(splitAt, original.End());

            LapMesg lap1 = ActivityBuilder.ReconstructLap(first, original.Start(), splitAt);
            LapMesg lap2 = ActivityBuilder.ReconstructLap(second, splitAt, original.End());

            // Each half's timer time is then set from the file's own timer over that interval.
            lap1.SetTotalTimerTime(fit.GetTimerSeconds(original.Start(), splitAt));
            lap2.SetTotalTimerTime(fit.GetTimerSeconds(splitAt, original.End()));

            fit.ReplaceLaps([original], [lap1, lap2]);
            return fit;
        }

        private LapMesg? FindLapToSplit()
        {
            LapMesg? lap = FindLapContaining(fit, rec);
            if (lap == null)
            {
                return null;
            }

            // Splitting has to leave enough records on either side for a lap.
            DateTime splitAt = rec.InstantOfTime();
            // For example, a lap with records at t0 through t4 split at t1 leaves 2 and 4 records,
            // so it can be split. Splitting at t0 leaves only 1 record before the split, so it is
            // refused.
            bool leavesTwoLaps = RecordsBetween(lap.Start(), splitAt).Count >= FewestRecordsPerLap &&
                RecordsBetween(splitAt, lap.End()).Count >= FewestRecordsPerLap;

            return leavesTwoLaps ? lap : null;
        }

        private List<RecordMesg> RecordsBetween(DateTime start, DateTime end) =>
            fit.Records.Where(r => start <= r.InstantOfTime() && r.InstantOfTime() <= end)
                       .ToList()
                       .Sorted(MessageExtensions.SortByTimestamp);

        /// <summary>
        /// If more than one lap matches, the first one returned by Get is used.
        /// </summary>
        private static LapMesg? FindLapContaining(FitFile fit, RecordMesg record) =>
            fit.Get<LapMesg>()
               .FirstOrDefault(lap => record.IsBetween(lap.Start(), lap.End()));
    }
}
