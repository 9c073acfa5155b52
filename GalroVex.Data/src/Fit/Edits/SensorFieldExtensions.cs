/*
 * Extension helpers that give each sensor a display name, read its value from one record, and list
 * the sensors that a file actually has data for.
 */
using Dynastream.Fit;

namespace GalroVex.Data.Fit.Edits
{
    public static class SensorFieldExtensions
    {
        public const string UnknownName = "Unknown sensor";

        public static string GetName(this SensorField field) => field switch
        {
            SensorField.HeartRate => "Heart rate",
            SensorField.Power => "Power",
            SensorField.Cadence => "Cadence",
            SensorField.Speed => "Speed",
            _ => UnknownName,
        };

        /// <summary>
        /// Cadence and speed go through GetFullCadence and GetEnhancedSpeedOrSpeed rather than a
        /// single field, and a sensor not listed here yields null.
        /// </summary>
        public static double? ReadValue(this RecordMesg record, SensorField field) =>
            field switch
            {
                SensorField.HeartRate => record.GetHeartRate(),
                SensorField.Power => record.GetPower(),
                SensorField.Cadence => record.GetFullCadence(),
                SensorField.Speed => record.GetEnhancedSpeedOrSpeed(),
                _ => null,
            };

        /// <summary>
        /// A sensor counts only if some record reads above zero, so all-null or all-zero data
        /// leaves it out; results follow enum value order.
        /// </summary>
        public static IReadOnlyList<SensorField> FindFieldsWithValues(this FitFile fit)
            => Enum.GetValues<SensorField>().Where(f => fit.Records.Any(r =>
                r.ReadValue(f) is > 0)).ToList();
    }
}
