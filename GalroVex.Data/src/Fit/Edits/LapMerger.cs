using Dynastream.Fit;

namespace GalroVex.Data.Fit.Edits
{
    /// <summary>
    /// Builds one lap from adjacent laps: the first lap's start and start position, the last lap's
    /// end and end position, summed totals, averages weighted by timer time and the largest maxima.
    /// </summary>
    public class LapMerger
    {
        private static readonly string[] Sums =
            ["TotalElapsedTime", "TotalTimerTime", "TotalDistance", "TotalCalories", "TotalCycles", "NumLengths", "NumActiveLengths"];
        private static readonly string[] Averages = ["AvgSpeed", "EnhancedAvgSpeed", "AvgHeartRate", "AvgCadence", "AvgPower"];
        private static readonly string[] Maxima = ["MaxSpeed", "EnhancedMaxSpeed", "MaxHeartRate", "MaxCadence", "MaxPower"];
        private static readonly string[] FromLast = ["Timestamp", "EndPositionLat", "EndPositionLong"];

        /// <summary>The merged lap, or null when a lap lacks its start or end time.</summary>
        public LapMesg? Merge(IReadOnlyList<LapMesg> sortedContiguousLaps)
        {
            if (sortedContiguousLaps.Any(l => l.GetStartTime() == null || l.GetTimestamp() == null))
            {
                return null;
            }

            // The first lap is the template, so its start, sport, intensity and other fields carry over.
            var merged = new LapMesg(sortedContiguousLaps[0]);
            LapMesg last = sortedContiguousLaps[^1];
            foreach (string name in FromLast)
            {
                merged.SetFieldValue(name, last.GetFieldValue(name));
            }

            foreach (string name in Sums)
            {
                List<double> values = Values(sortedContiguousLaps, name).ToList();
                if (values.Count > 0)
                {
                    merged.SetFieldValue(name, values.Sum());
                }
            }

            foreach (string name in Maxima)
            {
                List<double> values = Values(sortedContiguousLaps, name).ToList();
                if (values.Count > 0)
                {
                    merged.SetFieldValue(name, values.Max());
                }
            }

            foreach (string name in Averages)
            {
                // Each lap's average counts for as long as its timer ran.
                var weighted = sortedContiguousLaps
                    .Where(l => l.GetFieldValue(name) != null && l.GetTotalTimerTime() is > 0)
                    .Select(l => (Value: Convert.ToDouble(l.GetFieldValue(name)), Weight: (double)l.GetTotalTimerTime()!.Value))
                    .ToList();
                if (weighted.Count > 0)
                {
                    merged.SetFieldValue(name, weighted.Sum(w => w.Value * w.Weight) / weighted.Sum(w => w.Weight));
                }
            }

            return merged;
        }

        private static IEnumerable<double> Values(IEnumerable<LapMesg> laps, string name) =>
            laps.Select(l => l.GetFieldValue(name)).OfType<object>().Select(Convert.ToDouble);
    }
}
