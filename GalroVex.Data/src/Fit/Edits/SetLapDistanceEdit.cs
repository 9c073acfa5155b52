/*
 * Moves the boundary between a lap and the next one so that the lap covers a chosen distance. The
 * two laps are merged, then split again at the record where that distance is reached. Any input it
 * can't act on returns the file unchanged.
 */
using Dynastream.Fit;

namespace GalroVex.Data.Fit.Edits
{
    public class SetLapDistanceEdit : IGalroVex
    {
        private const int FewestRecordsToMoveBoundary = 3;

        private FitFile Fit { get; }

        private int LapIndex { get; }

        private double Meters { get; }

        public SetLapDistanceEdit(FitFile fit, int lapIndex, double meters)
            => (Fit, LapIndex, Meters) = (fit, lapIndex, meters);

        public FitFile Apply()
        {
            List<LapMesg> laps = Fit.Laps.ToList();

            // The lap needs a following lap to take records from, so the last lap is rejected, as
            // are non-positive meters and files without record distances.
            if (LapIndex < 0 || LapIndex >= laps.Count - 1 || Meters <= 0 || !Fit.HasRecordDistances())
                return Fit;

            List<RecordMesg> records = Fit.Records.ToList();

            int first = records.FindIndex(r => r.InstantOfTime() >= laps[LapIndex].Start());
            // The search window runs from the lap's first record to the last record inside the
            // next lap.
            int lastAllowed = records.FindLastIndex(r => r.InstantOfTime() <= laps[LapIndex + 1].End());

            if (first < 0 || lastAllowed - first + 1 < FewestRecordsToMoveBoundary)
                return Fit;

            // For example, if the lap's first record is at 1000 m and Meters is 400, the first
            // later record at 1400 m or more is picked.
            RecordMesg target = records[FindEnd(records, first, lastAllowed)];

            return new SplitLapEdit(new MergeLapsEdit(Fit, laps.GetRange(LapIndex, 2)).Apply(), target).Apply();
        }

        /// <summary>
        /// The search covers first + 1 through nextLast - 1, so the last record in the window is
        /// never picked. The minimum window of three records keeps that range non-empty.
        /// </summary>
        private int FindEnd(List<RecordMesg> records, int first, int nextLast)
        {
            double target = records[first].GetDistance().GetValueOrDefault() + Meters;

            // Start just after the start so one zero-length record doesn't cause the whole activity to be compressed to
            // a single point.

            int end = records.FindIndex(first + 1, nextLast - first - 1, r => r.GetDistance() >= target);

            return end >= 0 ? end : nextLast - 1; // Fall back to the second last record of the next lap
        }
    }
}
