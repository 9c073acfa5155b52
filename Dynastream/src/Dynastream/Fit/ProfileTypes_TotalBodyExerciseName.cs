/*
 * Describes the total-body exercise name type with two hand-written tables, because no enum backs
 * it: number to name, and case-insensitive name to ushort. The tables mirror each other entry for
 * entry, so a new exercise must be added to both with the same number. The parser passed to
 * ProfileTypeInfo always returns null, so names missing from the table get no value from it.
 */
using System;
using System.Collections.Generic;

namespace Dynastream.Fit
{
    public static partial class ProfileTypes
    {
        private static ProfileTypeInfo CreateTotalBodyExerciseNameInfo()
        {
            // Numbering skips 14: codes 0 to 13 and 15 to 20 have names, so a number-to-name
            // lookup for 14 finds nothing, just as one for 21 does.
            var enumValueToName = new Dictionary<int, string>
            {
                { 0, "Burpee" },
                { 1, "WeightedBurpee" },
                { 2, "BurpeeBoxJump" },
                { 3, "WeightedBurpeeBoxJump" },
                { 4, "HighPullBurpee" },
                { 5, "ManMakers" },
                { 6, "OneArmBurpee" },
                { 7, "SquatThrusts" },
                { 8, "WeightedSquatThrusts" },
                { 9, "SquatPlankPushUp" },
                { 10, "WeightedSquatPlankPushUp" },
                { 11, "StandingTRotationBalance" },
                { 12, "WeightedStandingTRotationBalance" },
                { 13, "BarbellBurpee" },
                { 15, "BurpeeBoxJumpOverYesLiterallyJumpingOverTheBox" },
                { 16, "BurpeeBoxJumpStepUpOver" },
                { 17, "LateralBarbellBurpee" },
                { 18, "TotalBodyBurpeeOverBar" },
                { 19, "BurpeeBoxJumpOver" },
                { 20, "BurpeeWheelchair" },
                { 65535, "Invalid" },
            };

            // Invalid at 65535 needs 16 bits, more than a byte holds, which is why every value
            // here is a ushort. The longest key maps to 15, and BurpeeBoxJumpOver is a separate
            // entry at 19.
            var nameToEnumValue = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
            {
                { "Burpee", (ushort)0 },
                { "WeightedBurpee", (ushort)1 },
                { "BurpeeBoxJump", (ushort)2 },
                { "WeightedBurpeeBoxJump", (ushort)3 },
                { "HighPullBurpee", (ushort)4 },
                { "ManMakers", (ushort)5 },
                { "OneArmBurpee", (ushort)6 },
                { "SquatThrusts", (ushort)7 },
                { "WeightedSquatThrusts", (ushort)8 },
                { "SquatPlankPushUp", (ushort)9 },
                { "WeightedSquatPlankPushUp", (ushort)10 },
                { "StandingTRotationBalance", (ushort)11 },
                { "WeightedStandingTRotationBalance", (ushort)12 },
                { "BarbellBurpee", (ushort)13 },
                { "BurpeeBoxJumpOverYesLiterallyJumpingOverTheBox", (ushort)15 },
                { "BurpeeBoxJumpStepUpOver", (ushort)16 },
                { "LateralBarbellBurpee", (ushort)17 },
                { "TotalBodyBurpeeOverBar", (ushort)18 },
                { "BurpeeBoxJumpOver", (ushort)19 },
                { "BurpeeWheelchair", (ushort)20 },
                { "Invalid", (ushort)65535 },
            };

            // isEnum is false, matching the int-keyed table passed second, and the lambda resolves
            // no name.
            return new ProfileTypeInfo(isEnum: false, enumValueToName, nameToEnumValue, (name) => null);
        }
    }
}
