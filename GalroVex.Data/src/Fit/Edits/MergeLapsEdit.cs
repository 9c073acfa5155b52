using System.Collections.ObjectModel;
using Dynastream.Fit;

namespace GalroVex.Data.Fit.Edits
{
    /// Merges the chosen laps into one lap when they are contiguous in the file.
    public class MergeLapsEdit : IGalroVex
    {
        private readonly FitFile _fit;

        private readonly IReadOnlyList<LapMesg> _lapsToMerge;

        public MergeLapsEdit(FitFile fit, IReadOnlyList<LapMesg> lapsToMerge)
        {
            _fit = fit;
            _lapsToMerge = lapsToMerge;
        }

        public FitFile Apply()
        {
            // With fewer than two laps there is nothing to merge, so the file comes back
            // unchanged.
            if (_lapsToMerge.Count < 2)
            {
                return _fit;
            }

            // Sorting by start lets the caller pass the laps in any order.
            List<LapMesg> sorted = _lapsToMerge.OrderBy(l => l.Start()).ToList();

            // Laps are contiguous only if each subsequent lap directly follows the first
            // in file order.
            if (!AreContiguousInFile(_fit, sorted))
            {
                // Laps that are not next to each other in the file are left alone, because merging
                // them would swallow the laps in between.
                return _fit;
            }

            LapMesg? merged = new LapMerger().Merge(sorted);
            if (merged == null)
            {
                // The merger may refuse, and then the file is left unchanged.
                return _fit;
            }

            // Replaces the laps with the merged lap.
            _fit.ReplaceLaps(sorted, new[] { merged });
            return _fit;
        }


        private static bool AreContiguousInFile(FitFile fit, IReadOnlyList<LapMesg> sorted)
        {
            ReadOnlyCollection<LapMesg> laps = fit.Laps;
            int first = laps.IndexOf(sorted[0]);
            if (first < 0)
            {
                return false;
            }

            for (int i = 1; i < sorted.Count; i++)
            {
                // Laps are compared by reference, so a lap the caller passes must be the same
                // instance held by the file.
                if (first + i >= laps.Count || !ReferenceEquals(laps[first + i], sorted[i]))
                {
                    return false;
                }
            }

            return true;
        }
    }
}
