/*
 * Writes a list of latitude and longitude pairs onto the records one for one, converting each with
 * ToSemicircles, and returns the same file. Zip stops at the shorter sequence, so Apply ignores
 * surplus positions or records; CanSet is the check that the counts match.
 */
using Dynastream.Fit;
using GalroVex.Model.Extensions;

namespace GalroVex.Data.Fit.Edits
{
    public class SetPositionsEdit : IGalroVex
    {
        private FitFile Fit { get; }

        private IReadOnlyList<(double Lat, double Lon)> Positions { get; }

        public SetPositionsEdit(FitFile fit, IReadOnlyList<(double, double)> positions)
            => (Fit, Positions) = (fit, positions);

        public static bool CanSet(FitFile fit, IReadOnlyList<(double, double)> positions)
            => positions.Count == fit.Records.Count;

        public FitFile Apply()
        {
            foreach (((double Lat, double Lon) position, RecordMesg record) in Positions.Zip(Fit.Records))
            {
                record.SetPositionLat(position.Lat.ToSemicircles());
                record.SetPositionLong(position.Lon.ToSemicircles());
            }

            return Fit;
        }
    }
}
