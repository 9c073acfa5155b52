/*
 * Strips one sensor's data from an activity. Per-sample fields are deleted from every record, and
 * summary fields computed from that sensor are deleted from lap, session, segment lap, split,
 * split summary and time-in-zone messages. The static map decides which field names belong to each
 * sensor. Apply edits the file in place and returns the same instance. CountRecordsWithValue lets
 * a caller see how many records the removal would touch before applying it.
 */
using Dynastream.Fit;

namespace GalroVex.Data.Fit.Edits
{
    public class RemoveSensorEdit : IGalroVex
    {
        /// <summary>
        /// Field names are looked up by name on each message, so a name that a message type lacks
        /// is skipped. A name may sit in both lists, as LeftRightBalance and TotalCycles do, and is
        /// removed wherever it occurs. A sensor absent from this map makes Fields[Field] throw
        /// KeyNotFoundException.
        /// </summary>
        private static readonly Dictionary<SensorField, SensorFields> Fields = new()
        {
            [SensorField.HeartRate] = new(
                RecordFields: new[] { "HeartRate" },
                DerivedFields: new[] { "AvgHeartRate", "MaxHeartRate", "MinHeartRate", "TimeInHrZone", "RmssdHrv", "SdrrHrv",
                                       "TotalTrainingEffect", "TotalAnaerobicTrainingEffect", "TrainingLoadPeak" }),

            [SensorField.Power] = new(
                RecordFields: new[] { "Power", "AccumulatedPower", "CompressedAccumulatedPower", "LeftRightBalance",
                                      "LeftTorqueEffectiveness", "RightTorqueEffectiveness",
                                      "LeftPedalSmoothness", "RightPedalSmoothness", "CombinedPedalSmoothness",
                                      "LeftPco", "RightPco", "LeftPowerPhase", "LeftPowerPhasePeak",
                                      "RightPowerPhase", "RightPowerPhasePeak" },
                DerivedFields: new[] { "AvgPower", "MaxPower", "NormalizedPower", "TotalWork", "TrainingStressScore", "IntensityFactor",
                                       "TimeInPowerZone", "LeftRightBalance",
                                       "AvgLeftTorqueEffectiveness", "AvgRightTorqueEffectiveness", "AvgLeftPedalSmoothness",
                                       "AvgRightPedalSmoothness", "AvgCombinedPedalSmoothness", "AvgLeftPco", "AvgRightPco",
                                       "AvgLeftPowerPhase", "AvgLeftPowerPhasePeak", "AvgRightPowerPhase", "AvgRightPowerPhasePeak",
                                       "AvgPowerPosition", "MaxPowerPosition" }),

            [SensorField.Cadence] = new(
                RecordFields: new[] { "Cadence", "FractionalCadence", "Cycles", "TotalCycles" },
                DerivedFields: new[] { "AvgCadence", "MaxCadence", "AvgFractionalCadence", "MaxFractionalCadence",
                                       "TotalCycles", "TotalFractionalCycles", "AvgCadencePosition", "MaxCadencePosition",
                                       "TimeInCadenceZone" }),

            [SensorField.Speed] = new(
                RecordFields: new[] { "Speed", "EnhancedSpeed" },
                DerivedFields: new[] { "AvgSpeed", "MaxSpeed", "EnhancedAvgSpeed", "EnhancedMaxSpeed", "TimeInSpeedZone" }),
        };

        /// <summary>
        /// Only messages with these numbers lose the derived names; records are reached through
        /// Fit.Records instead.
        /// </summary>
        private static readonly HashSet<ushort> DerivedFieldMesgNums = new() { MesgNum.Lap, MesgNum.Session,
                                                                               MesgNum.SegmentLap, MesgNum.Split, MesgNum.SplitSummary, MesgNum.TimeInZone };

        private sealed record SensorFields(string[] RecordFields, string[] DerivedFields);

        private FitFile Fit { get; }

        private SensorField Field { get; }

        public RemoveSensorEdit(FitFile fit, SensorField field)
            => (Fit, Field) = (fit, field);

        /// <summary>
        /// Counts records holding any of the sensor's record fields whatever their value, so a
        /// present zero reading still counts.
        /// </summary>
        public int CountRecordsWithValue() => Fit.Records.Count(r =>
            Fields[Field].RecordFields.Any(n => r.GetField(n) != null));

        public FitFile Apply()
        {
            SensorFields fields = Fields[Field];

            foreach (RecordMesg record in Fit.Records)
                RemoveFields(record, fields.RecordFields);

            foreach (Mesg mesg in Fit.Messages.Where(m => DerivedFieldMesgNums.Contains(m.Num)))
                RemoveFields(mesg, fields.DerivedFields);

            // HRV messages are removed whole, and only for heart rate; removing any other sensor
            // leaves them in place.
            if ((Field == SensorField.HeartRate))
                Fit.RemoveAll<HrvMesg>();

            return Fit;
        }

        private static void RemoveFields(Mesg mesg, IEnumerable<string> names)
        {
            foreach (string name in names)
            {
                // The field is fetched first because RemoveField takes the Field object, not its
                // name.
                Field? field = mesg.GetField(name);

                if (field != null)
                    mesg.RemoveField(field);
            }
        }
    }
}
