/*
 * Shifts the file's timestamps by a fixed span, handing both the work and the result to
 * ShiftTimestamps.
 */
namespace GalroVex.Data.Fit.Edits
{
    public class ShiftTimeEdit : IGalroVex
    {
        private FitFile Fit { get; }

        private TimeSpan By { get; }

        public ShiftTimeEdit(FitFile fit, TimeSpan by)
            => (Fit, By) = (fit, by);

        public FitFile Apply() => Fit.ShiftTimestamps(By, DateTime.MinValue);
    }
}
