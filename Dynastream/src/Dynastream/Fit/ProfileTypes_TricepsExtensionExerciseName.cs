/*
 * Describes the triceps extension exercise name type, which no enum backs, so both directions of
 * lookup are written out by hand. The number-to-name table and the case-insensitive name-to-value
 * table each list 46 entries, codes 0 through 44 with no gaps plus 65535 for Invalid. Each name
 * sits at the same number in both tables. The result is a ProfileTypeInfo marked non-enum whose
 * parser always gives null, so a name missing from the table gets no value from that parser.
 */
using System;
using System.Collections.Generic;

namespace Dynastream.Fit
{
    public static partial class ProfileTypes
    {
        /// <summary>
        /// Each call builds new dictionaries and a new ProfileTypeInfo; nothing here is cached or
        /// shared between calls.
        /// </summary>
        private static ProfileTypeInfo CreateTricepsExtensionExerciseNameInfo()
        {
            // Keys here are int while the values on the other side are boxed ushort, so code 44
            // appears as int 44 here and as ushort 44 below. A lookup for 45, or for any number
            // from 45 to 65534, finds no name.
            var enumValueToName = new Dictionary<int, string>
            {
                { 0, "BenchDip" },
                { 1, "WeightedBenchDip" },
                { 2, "BodyWeightDip" },
                { 3, "CableKickback" },
                { 4, "CableLyingTricepsExtension" },
                { 5, "CableOverheadTricepsExtension" },
                { 6, "DumbbellKickback" },
                { 7, "DumbbellLyingTricepsExtension" },
                { 8, "EzBarOverheadTricepsExtension" },
                { 9, "InclineDip" },
                { 10, "WeightedInclineDip" },
                { 11, "InclineEzBarLyingTricepsExtension" },
                { 12, "LyingDumbbellPulloverToExtension" },
                { 13, "LyingEzBarTricepsExtension" },
                { 14, "LyingTricepsExtensionToCloseGripBenchPress" },
                { 15, "OverheadDumbbellTricepsExtension" },
                { 16, "RecliningTricepsPress" },
                { 17, "ReverseGripPressdown" },
                { 18, "ReverseGripTricepsPressdown" },
                { 19, "RopePressdown" },
                { 20, "SeatedBarbellOverheadTricepsExtension" },
                { 21, "SeatedDumbbellOverheadTricepsExtension" },
                { 22, "SeatedEzBarOverheadTricepsExtension" },
                { 23, "SeatedSingleArmOverheadDumbbellExtension" },
                { 24, "SingleArmDumbbellOverheadTricepsExtension" },
                { 25, "SingleDumbbellSeatedOverheadTricepsExtension" },
                { 26, "SingleLegBenchDipAndKick" },
                { 27, "WeightedSingleLegBenchDipAndKick" },
                { 28, "SingleLegDip" },
                { 29, "WeightedSingleLegDip" },
                { 30, "StaticLyingTricepsExtension" },
                { 31, "SuspendedDip" },
                { 32, "WeightedSuspendedDip" },
                { 33, "SwissBallDumbbellLyingTricepsExtension" },
                { 34, "SwissBallEzBarLyingTricepsExtension" },
                { 35, "SwissBallEzBarOverheadTricepsExtension" },
                { 36, "TabletopDip" },
                { 37, "WeightedTabletopDip" },
                { 38, "TricepsExtensionOnFloor" },
                { 39, "TricepsPressdown" },
                { 40, "WeightedDip" },
                { 41, "AlternatingDumbbellLyingTricepsExtension" },
                { 42, "TricepsPress" },
                { 43, "DumbbellKickbackWheelchair" },
                { 44, "OverheadDumbbellTricepsExtensionWheelchair" },
                { 65535, "Invalid" },
            };

            // Keys compare with OrdinalIgnoreCase, so "tricepspress" gives 42, and TricepsPress
            // and TricepsPressdown stay distinct because they differ by more than case. Unboxing
            // one of these values must target ushort, because unboxing it to int throws
            // InvalidCastException. Adding a name here without the matching line above leaves the
            // two directions out of step.
            var nameToEnumValue = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
            {
                { "BenchDip", (ushort)0 },
                { "WeightedBenchDip", (ushort)1 },
                { "BodyWeightDip", (ushort)2 },
                { "CableKickback", (ushort)3 },
                { "CableLyingTricepsExtension", (ushort)4 },
                { "CableOverheadTricepsExtension", (ushort)5 },
                { "DumbbellKickback", (ushort)6 },
                { "DumbbellLyingTricepsExtension", (ushort)7 },
                { "EzBarOverheadTricepsExtension", (ushort)8 },
                { "InclineDip", (ushort)9 },
                { "WeightedInclineDip", (ushort)10 },
                { "InclineEzBarLyingTricepsExtension", (ushort)11 },
                { "LyingDumbbellPulloverToExtension", (ushort)12 },
                { "LyingEzBarTricepsExtension", (ushort)13 },
                { "LyingTricepsExtensionToCloseGripBenchPress", (ushort)14 },
                { "OverheadDumbbellTricepsExtension", (ushort)15 },
                { "RecliningTricepsPress", (ushort)16 },
                { "ReverseGripPressdown", (ushort)17 },
                { "ReverseGripTricepsPressdown", (ushort)18 },
                { "RopePressdown", (ushort)19 },
                { "SeatedBarbellOverheadTricepsExtension", (ushort)20 },
                { "SeatedDumbbellOverheadTricepsExtension", (ushort)21 },
                { "SeatedEzBarOverheadTricepsExtension", (ushort)22 },
                { "SeatedSingleArmOverheadDumbbellExtension", (ushort)23 },
                { "SingleArmDumbbellOverheadTricepsExtension", (ushort)24 },
                { "SingleDumbbellSeatedOverheadTricepsExtension", (ushort)25 },
                { "SingleLegBenchDipAndKick", (ushort)26 },
                { "WeightedSingleLegBenchDipAndKick", (ushort)27 },
                { "SingleLegDip", (ushort)28 },
                { "WeightedSingleLegDip", (ushort)29 },
                { "StaticLyingTricepsExtension", (ushort)30 },
                { "SuspendedDip", (ushort)31 },
                { "WeightedSuspendedDip", (ushort)32 },
                { "SwissBallDumbbellLyingTricepsExtension", (ushort)33 },
                { "SwissBallEzBarLyingTricepsExtension", (ushort)34 },
                { "SwissBallEzBarOverheadTricepsExtension", (ushort)35 },
                { "TabletopDip", (ushort)36 },
                { "WeightedTabletopDip", (ushort)37 },
                { "TricepsExtensionOnFloor", (ushort)38 },
                { "TricepsPressdown", (ushort)39 },
                { "WeightedDip", (ushort)40 },
                { "AlternatingDumbbellLyingTricepsExtension", (ushort)41 },
                { "TricepsPress", (ushort)42 },
                { "DumbbellKickbackWheelchair", (ushort)43 },
                { "OverheadDumbbellTricepsExtensionWheelchair", (ushort)44 },
                { "Invalid", (ushort)65535 },
            };

            // isEnum: false matches the explicit int-keyed table passed second, whereas the
            // enum-backed factories pass GetEnumNames<T>() in that position.
            return new ProfileTypeInfo(isEnum: false, enumValueToName, nameToEnumValue, (name) => null);
        }
    }
}
