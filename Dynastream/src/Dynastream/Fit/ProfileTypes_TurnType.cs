/*
 * Describes the turn type, backed by the TurnType enum, by giving ProfileTypeInfo the enum's
 * names, a case-insensitive table from each turn name to its byte code, and an Enum.TryParse
 * fallback that yields a TurnType. Codes run from 0 to 37 without gaps, then jump to 255 for
 * Invalid.
 */
using System;
using System.Collections.Generic;

namespace Dynastream.Fit
{
    public static partial class ProfileTypes
    {
        private static ProfileTypeInfo CreateTurnTypeInfo()
        {
            // The roundabout names come in two runs of eight, the angles 45 to 360 at codes 12 to
            // 19 and the Neg forms at 20 to 27, followed by the two generic forms at 28 and 29.
            // The last named code before Invalid is IconIdxCnt at 37, so a new name added after it
            // would take 38.
            var nameToEnumValue = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
            {
                { "ArrivingIdx", (byte)0 },
                { "ArrivingLeftIdx", (byte)1 },
                { "ArrivingRightIdx", (byte)2 },
                { "ArrivingViaIdx", (byte)3 },
                { "ArrivingViaLeftIdx", (byte)4 },
                { "ArrivingViaRightIdx", (byte)5 },
                { "BearKeepLeftIdx", (byte)6 },
                { "BearKeepRightIdx", (byte)7 },
                { "ContinueIdx", (byte)8 },
                { "ExitLeftIdx", (byte)9 },
                { "ExitRightIdx", (byte)10 },
                { "FerryIdx", (byte)11 },
                { "Roundabout45Idx", (byte)12 },
                { "Roundabout90Idx", (byte)13 },
                { "Roundabout135Idx", (byte)14 },
                { "Roundabout180Idx", (byte)15 },
                { "Roundabout225Idx", (byte)16 },
                { "Roundabout270Idx", (byte)17 },
                { "Roundabout315Idx", (byte)18 },
                { "Roundabout360Idx", (byte)19 },
                { "RoundaboutNeg45Idx", (byte)20 },
                { "RoundaboutNeg90Idx", (byte)21 },
                { "RoundaboutNeg135Idx", (byte)22 },
                { "RoundaboutNeg180Idx", (byte)23 },
                { "RoundaboutNeg225Idx", (byte)24 },
                { "RoundaboutNeg270Idx", (byte)25 },
                { "RoundaboutNeg315Idx", (byte)26 },
                { "RoundaboutNeg360Idx", (byte)27 },
                { "RoundaboutGenericIdx", (byte)28 },
                { "RoundaboutNegGenericIdx", (byte)29 },
                { "SharpTurnLeftIdx", (byte)30 },
                { "SharpTurnRightIdx", (byte)31 },
                { "TurnLeftIdx", (byte)32 },
                { "TurnRightIdx", (byte)33 },
                { "UturnLeftIdx", (byte)34 },
                { "UturnRightIdx", (byte)35 },
                { "IconInvIdx", (byte)36 },
                { "IconIdxCnt", (byte)37 },
                { "Invalid", (byte)255 },
            };

            return new ProfileTypeInfo(isEnum: true, ProfileTypeInfo.GetEnumNames<TurnType>(), nameToEnumValue, (name) => 
            {
                // Case is ignored here as in the table, so "turnleftidx" parses to code 32, and
                // digit strings are accepted too, so "200" gives a TurnType that has no name.
                if (Enum.TryParse(name, ignoreCase: true, out TurnType value))
                {
                    return value;
                }
                return null;
            });
        }
    }
}
