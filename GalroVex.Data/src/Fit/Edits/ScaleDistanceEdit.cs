/*
 * Multiplies the distance and speed fields of record, lap and session messages by one ratio, so a
 * ratio of 1.05 turns a 1000 m total into 1050 m and 5 m/s into 5.25 m/s. Other message types and
 * fields with no value are left untouched, and the same file is edited in place and returned.
 */
using Dynastream.Fit;

namespace GalroVex.Data.Fit.Edits
{
    public class ScaleDistanceEdit : IGalroVex
    {
        private static readonly Dictionary<ushort, string[]> Fields = new()
        {
            [MesgNum.Record] = ["Distance", "Speed", "EnhancedSpeed"],
            [MesgNum.Lap] = ["TotalDistance", "AvgSpeed", "EnhancedAvgSpeed", "MaxSpeed", "EnhancedMaxSpeed"],
            [MesgNum.Session] = ["TotalDistance", "AvgSpeed", "EnhancedAvgSpeed", "MaxSpeed", "EnhancedMaxSpeed"],
        };

        private FitFile Fit { get; }

        private double Ratio { get; }

        public ScaleDistanceEdit(FitFile fit, double ratio)
            => (Fit, Ratio) = (fit, ratio);

        public FitFile Apply()
        {
            foreach (Mesg mesg in Fit.Messages)
            {
                if (Fields.TryGetValue(mesg.Num, out string[]? fields))
                {
                    foreach (string field in fields)
                    {
                        object? value = mesg.GetFieldValue(field);

                        if (value != null)
                            mesg.SetFieldValue(field, Convert.ToDouble(value) * Ratio);
                    }
                }
            }

            return Fit;
        }
    }
}
