/*
 * Passes the timestamp field, and for Session and Lap messages also the start time, through the
 * detector's repair. Changed values are written back.
 */
using System;
using Dynastream.Fit;
using GalroVex.Adapters.Fit.Extensions;
using GalroVex.Model.Workouts;
using GlobalMesgNum = GalroVex.Adapters.Fit.Extensions.GlobalMesgNum;

namespace GalroVex.Adapters.Fit.Decoding.Recoveries;

internal static class TimestampRecovery {

    private const byte TimestampFieldNum = 253;
    private const byte StartTimeFieldNum = 2;

    /// <summary>
    /// Returns how many fields were changed: 0, 1 or 2.
    /// </summary>
    public static int Replace(Mesg mesg, RecordCorruptionDetector detector) {
        var numReplaced = ReplaceField(mesg.GetField(TimestampFieldNum), detector);
        switch ((GlobalMesgNum) mesg.Num) {
            case GlobalMesgNum.Session:
            case GlobalMesgNum.Lap:
                numReplaced += ReplaceField(mesg.GetField(StartTimeFieldNum), detector);
                break;
        }
        return numReplaced;
    }

    private static int ReplaceField(Field? field, RecordCorruptionDetector detector) {
        // Absent or empty fields are left untouched and count as 0.
        if (field is not { Count: > 0 }) {
            return 0;
        }

        var originalTimestamp = Convert.ToUInt32(field.GetValue());
        var repairedTimestamp = detector.RepairTimestamp(originalTimestamp);
        if (repairedTimestamp == originalTimestamp) {
            return 0;
        }

        field.SetValue(repairedTimestamp);
        return 1;
    }
}
