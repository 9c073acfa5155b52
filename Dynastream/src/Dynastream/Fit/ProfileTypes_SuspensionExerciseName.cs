/*
 * Builds the lookup metadata for the suspension exercise name type from two hand-written tables,
 * because no C# enum backs it. The number-to-name table and the case-insensitive name-to-value
 * table hold the same 36 pairs in opposite directions. A number read from data can therefore be
 * shown as a name, and a typed name can be turned back into its 16-bit value. Both tables go to
 * ProfileTypeInfo together with a parser that resolves nothing.
 */
using System;
using System.Collections.Generic;

namespace Dynastream.Fit
{
    public static partial class ProfileTypes
    {
        /// <summary>
        /// Each call allocates new dictionaries and a new ProfileTypeInfo, so nothing built here is
        /// shared between calls.
        /// </summary>
        private static ProfileTypeInfo CreateSuspensionExerciseNameInfo()
        {
            // Keys run without gaps from 0 to 34, with 65535 for Invalid, so any other number,
            // such as 35, has no entry.
            var enumValueToName = new Dictionary<int, string>
            {
                { 0, "ChestFly" },
                { 1, "ChestPress" },
                { 2, "Crunch" },
                { 3, "Curl" },
                { 4, "Dip" },
                { 5, "FacePull" },
                { 6, "GluteBridge" },
                { 7, "HamstringCurl" },
                { 8, "HipDrop" },
                { 9, "InvertedRow" },
                { 10, "KneeDriveJump" },
                { 11, "KneeToChest" },
                { 12, "LatPullover" },
                { 13, "Lunge" },
                { 14, "MountainClimber" },
                { 15, "Pendulum" },
                { 16, "Pike" },
                { 17, "Plank" },
                { 18, "PowerPull" },
                { 19, "PullUp" },
                { 20, "PushUp" },
                { 21, "ReverseMountainClimber" },
                { 22, "ReversePlank" },
                { 23, "Rollout" },
                { 24, "Row" },
                { 25, "SideLunge" },
                { 26, "SidePlank" },
                { 27, "SingleLegDeadlift" },
                { 28, "SingleLegSquat" },
                { 29, "SitUp" },
                { 30, "Split" },
                { 31, "Squat" },
                { 32, "SquatJump" },
                { 33, "TricepPress" },
                { 34, "YFly" },
                { 65535, "Invalid" },
            };

            // With OrdinalIgnoreCase, "pushup" and "PUSHUP" both find 20, and two keys that differ
            // only in case would make the initializer throw ArgumentException. Values are boxed as
            // ushort, and unboxing one to int instead of ushort throws InvalidCastException.
            var nameToEnumValue = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
            {
                { "ChestFly", (ushort)0 },
                { "ChestPress", (ushort)1 },
                { "Crunch", (ushort)2 },
                { "Curl", (ushort)3 },
                { "Dip", (ushort)4 },
                { "FacePull", (ushort)5 },
                { "GluteBridge", (ushort)6 },
                { "HamstringCurl", (ushort)7 },
                { "HipDrop", (ushort)8 },
                { "InvertedRow", (ushort)9 },
                { "KneeDriveJump", (ushort)10 },
                { "KneeToChest", (ushort)11 },
                { "LatPullover", (ushort)12 },
                { "Lunge", (ushort)13 },
                { "MountainClimber", (ushort)14 },
                { "Pendulum", (ushort)15 },
                { "Pike", (ushort)16 },
                { "Plank", (ushort)17 },
                { "PowerPull", (ushort)18 },
                { "PullUp", (ushort)19 },
                { "PushUp", (ushort)20 },
                { "ReverseMountainClimber", (ushort)21 },
                { "ReversePlank", (ushort)22 },
                { "Rollout", (ushort)23 },
                { "Row", (ushort)24 },
                { "SideLunge", (ushort)25 },
                { "SidePlank", (ushort)26 },
                { "SingleLegDeadlift", (ushort)27 },
                { "SingleLegSquat", (ushort)28 },
                { "SitUp", (ushort)29 },
                { "Split", (ushort)30 },
                { "Squat", (ushort)31 },
                { "SquatJump", (ushort)32 },
                { "TricepPress", (ushort)33 },
                { "YFly", (ushort)34 },
                { "Invalid", (ushort)65535 },
            };

            // isEnum is false because the second argument is the explicit int-keyed table, and the
            // parser lambda returns null for every input, so a name missing from the table gets no
            // value from it.
            return new ProfileTypeInfo(isEnum: false, enumValueToName, nameToEnumValue, (name) => null);
        }
    }
}
