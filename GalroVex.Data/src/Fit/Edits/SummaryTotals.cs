/*
 * Each row of the table pairs a summary field name with the record metric that field summarizes.
 * Copy walks the whole table on every call and looks fields up by their string names. Adding a
 * field therefore means adding a row whose name matches the message field name.
 */
using Dynastream.Fit;

namespace GalroVex.Data.Fit.Edits
{
    /// <summary>
    /// Copies a lap's summary totals into another message, skipping any field
    /// whose metric none of the given records sampled.
    /// </summary>
    internal static class SummaryTotals
    {
        /// <summary>
        /// A null metric marks a timing field, which is copied whenever it is present, whatever the
        /// records hold.
        /// </summary>
        private static readonly (string Field, Func<RecordMesg, object?>? Metric)[] Fields =
        [
            ("StartTime", null),
            ("Timestamp", null),
            ("TotalElapsedTime", null),
            ("TotalTimerTime", null),

            ("TotalDistance", r => r.GetDistance()),
            ("EnhancedAvgSpeed", r => r.GetEnhancedSpeed()),
            ("EnhancedMaxSpeed", r => r.GetEnhancedSpeed()),
            ("AvgSpeed", r => r.GetEnhancedSpeedOrSpeed()),
            ("MaxSpeed", r => r.GetEnhancedSpeedOrSpeed()),
            ("AvgHeartRate", r => r.GetHeartRate()),
            ("MaxHeartRate", r => r.GetHeartRate()),
            ("AvgCadence", r => r.GetCadence()),
            ("MaxCadence", r => r.GetCadence()),
            ("AvgFractionalCadence", r => r.GetCadence()),
            ("MaxFractionalCadence", r => r.GetCadence()),
            ("AvgPower", r => r.GetPower()),
            ("MaxPower", r => r.GetPower()),
            ("StartPositionLat", r => r.GetPositionLat()),
            ("StartPositionLong", r => r.GetPositionLong()),
            ("EndPositionLat", r => r.GetPositionLat()),
            ("EndPositionLong", r => r.GetPositionLong())
        ];

        public static void Copy(Mesg mesg, IReadOnlyList<RecordMesg> records, LapMesg totals, Func<string, bool> include)
        {
            foreach ((string field, Func<RecordMesg, object?>? metric) in Fields)
            {
                // A field the target message lacks stays absent. The include callback lets the
                // caller exclude more fields.
                if (include(field) && mesg.GetField(field) != null)
                {
                    // All returns true for an empty list, so with no records every metric-backed
                    // field is skipped and only timing fields are copied. For example, if no
                    // record has a heart rate, AvgHeartRate and MaxHeartRate keep the target's own
                    // values.
                    if (metric != null && records.All(r => metric(r) == null))
                    {
                        continue;
                    }

                    object? value = totals.GetFieldValue(field);
                    // A null total leaves the target's existing value in place.
                    if (value != null)
                    {
                        mesg.SetFieldValue(field, value);
                    }
                }
            }
        }
    }
}
