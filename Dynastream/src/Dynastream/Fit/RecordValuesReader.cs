using System;
using GalroVex.Model.Workouts;

namespace Dynastream.Fit
{
    /// <summary>
    /// Program-own (not FIT SDK): reads the values RecordCorruptionDetector judges from a record
    /// message, each in its profile unit; a field the record lacks stays null.
    /// </summary>
    public static class RecordValuesReader
    {
        public static RecordValues Read(Mesg mesg)
        {
            return new RecordValues(
                Timestamp: Value(mesg, 253),
                LatitudeSemicircles: Value(mesg, 0),
                LongitudeSemicircles: Value(mesg, 1),
                AltitudeMeters: Value(mesg, 78) ?? Value(mesg, 2),
                HeartRateBpm: Value(mesg, 3),
                DistanceMeters: Value(mesg, 5),
                SpeedMetersPerSecond: Value(mesg, 73) ?? Value(mesg, 6),
                TemperatureCelsius: Value(mesg, 13));
        }

        private static double? Value(Mesg mesg, byte fieldNum) =>
            mesg.GetFieldValue(fieldNum) is { } value ? Convert.ToDouble(value) : null;
    }
}
