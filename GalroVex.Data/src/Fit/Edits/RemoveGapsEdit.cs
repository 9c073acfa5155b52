using System.Collections.ObjectModel;
using Dynastream.Fit;
using DateTime = System.DateTime;

namespace GalroVex.Data.Fit.Edits
{
    /// Shifts timestamps of the fit file so that gaps of at least a minute between records
    /// become one second.
    public class RemoveGapsEdit : IGalroVex
    {
        private readonly FitFile _fit;
        private readonly TimeSpan _minGap;
        private readonly TimeSpan _newGap;

        public RemoveGapsEdit(FitFile fit)
        {
            _fit = fit;
            _minGap = TimeSpan.FromSeconds(60);
            _newGap = TimeSpan.FromSeconds(1);
        }

        public bool IsGap(TimeSpan between)
            => between >= _minGap;

        public FitFile Apply()
        {
            ReadOnlyCollection<RecordMesg> records = _fit.Records;
            // Math.Max keeps the range empty when there are no records.
            foreach (int i in Enumerable.Range(0, Math.Max(0, records.Count - 1)))
            {
                DateTime earlier = records[i].InstantOfTime();
                DateTime later = records[i + 1].InstantOfTime();
                TimeSpan between = later - earlier;
                // Sixty seconds or more counts as a gap. For example, a 90 second pause shifts
                // everything from the later record onward by -89 seconds, leaving a 1 second step.
                if (IsGap(between))
                {
                    // The summaries are shortened before the shift, because they must be matched
                    // against the gap's end while the timestamps are still unshifted.
                    ShortenSpanningSummaries(_fit, later, _newGap - between);
                    _fit.ShiftTimestamps(_newGap - between, later);
                }
            }

            return _fit;
        }

        /// Summaries spanning the gap have their elapsed totals shortened by the removed time.
        private static void ShortenSpanningSummaries(FitFile f, DateTime gapEnd, TimeSpan by)
        {
            foreach (LapMesg lap in f.Laps.Where(l => IsSpanning(l, gapEnd)))
            {
                // The shift is negative, so adding it shortens the lap. A missing total is treated
                // as zero.
                lap.SetTotalElapsedTime((float)((lap.GetTotalElapsedTime() ?? 0d) + by.TotalSeconds));
            }

            foreach (SessionMesg session in f.Sessions.Where(s => IsSpanning(s, gapEnd)))
            {
                session.SetTotalElapsedTime((float)((session.GetTotalElapsedTime() ?? 0d) + by.TotalSeconds));
            }
        }

        /// A summary spans the gap's end when it starts before it and ends at or after it.
        private static bool IsSpanning(IDurationOfTime summary, DateTime gapEnd)
            => summary.Start() < gapEnd && summary.GetTimestamp()?.GetDateTime() is { } end && end >= gapEnd;
    }
}
