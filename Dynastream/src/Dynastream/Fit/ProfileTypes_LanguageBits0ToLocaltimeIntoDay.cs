/*
 * Builds the lookup descriptors for fifteen profile types, one private static factory per type,
 * all returning a new ProfileTypeInfo. Each factory passes four things: a flag, a table from
 * integer value to name, a case-insensitive table from name to a boxed typed value, and a delegate
 * that parses a string. LapTrigger and LengthType take their names from an enum, parse with
 * Enum.TryParse and pass true. The other thirteen spell out both tables, pass false, and use a
 * parser that returns null for any input. No state is shared and no call order is needed, but each
 * call allocates fresh dictionaries, so a caller wanting reuse must cache the result.
 */
using System;
using System.Collections.Generic;

namespace Dynastream.Fit
{
    public static partial class ProfileTypes
    {
        /// <summary>
        /// Each named value is a single bit of a byte, from 1 up to 128, so several languages can
        /// be combined into one mask value; 0, with no bit set, is named Invalid.
        /// </summary>
        private static ProfileTypeInfo CreateLanguageBits0Info()
        {
            // Only single bits have names here. English plus German is 1 | 8 = 9, and 9 is not a
            // key in the first table, so a combined mask has no name of its own. The name table
            // uses OrdinalIgnoreCase, so "english" and "ENGLISH" both find (byte)1 without culture
            // rules.
            return new ProfileTypeInfo(false, new Dictionary<int, string>
            {
                [1] = "English",
                [2] = "French",
                [4] = "Italian",
                [8] = "German",
                [16] = "Spanish",
                [32] = "Croatian",
                [64] = "Czech",
                [128] = "Danish",
                [0] = "Invalid"
            }, new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
            {
                ["English"] = (byte)1,
                ["French"] = (byte)2,
                ["Italian"] = (byte)4,
                ["German"] = (byte)8,
                ["Spanish"] = (byte)16,
                ["Croatian"] = (byte)32,
                ["Czech"] = (byte)64,
                ["Danish"] = (byte)128,
                ["Invalid"] = (byte)0
            }, _ => null);
        }

        /// <summary>
        /// Uses the same bit layout as the first language table, but the numbers mean different
        /// languages. Value 1 is Dutch here and English in LanguageBits0, so a value can only be
        /// read together with the table it belongs to.
        /// </summary>
        private static ProfileTypeInfo CreateLanguageBits1Info()
        {
            // As an example, Dutch plus Polish is 1 | 32 = 33. The values are boxed as byte, so
            // unboxing one as any other type, such as int, throws InvalidCastException.
            return new ProfileTypeInfo(false, new Dictionary<int, string>
            {
                [1] = "Dutch",
                [2] = "Finnish",
                [4] = "Greek",
                [8] = "Hungarian",
                [16] = "Norwegian",
                [32] = "Polish",
                [64] = "Portuguese",
                [128] = "Slovakian",
                [0] = "Invalid"
            }, new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
            {
                ["Dutch"] = (byte)1,
                ["Finnish"] = (byte)2,
                ["Greek"] = (byte)4,
                ["Hungarian"] = (byte)8,
                ["Norwegian"] = (byte)16,
                ["Polish"] = (byte)32,
                ["Portuguese"] = (byte)64,
                ["Slovakian"] = (byte)128,
                ["Invalid"] = (byte)0
            }, _ => null);
        }

        /// <summary>
        /// Third byte of language bits, with the same single-bit layout and the same 0 Invalid
        /// entry as the two tables before it.
        /// </summary>
        private static ProfileTypeInfo CreateLanguageBits2Info()
        {
            // Both dictionaries hold the same nine pairs in reverse. Any change to one table must
            // be made to the other as well, or a name and its number stop mapping back to each
            // other.
            return new ProfileTypeInfo(false, new Dictionary<int, string>
            {
                [1] = "Slovenian",
                [2] = "Swedish",
                [4] = "Russian",
                [8] = "Turkish",
                [16] = "Latvian",
                [32] = "Ukrainian",
                [64] = "Arabic",
                [128] = "Farsi",
                [0] = "Invalid"
            }, new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
            {
                ["Slovenian"] = (byte)1,
                ["Swedish"] = (byte)2,
                ["Russian"] = (byte)4,
                ["Turkish"] = (byte)8,
                ["Latvian"] = (byte)16,
                ["Ukrainian"] = (byte)32,
                ["Arabic"] = (byte)64,
                ["Farsi"] = (byte)128,
                ["Invalid"] = (byte)0
            }, _ => null);
        }

        /// <summary>
        /// Fourth byte of language bits. All eight bits are named, so 255 would be the mask with
        /// every language in this table set.
        /// </summary>
        private static ProfileTypeInfo CreateLanguageBits3Info()
        {
            // For example, Chinese plus Japanese is 4 | 8 = 12, which again has no single name in
            // the first table.
            return new ProfileTypeInfo(false, new Dictionary<int, string>
            {
                [1] = "Bulgarian",
                [2] = "Romanian",
                [4] = "Chinese",
                [8] = "Japanese",
                [16] = "Korean",
                [32] = "Taiwanese",
                [64] = "Thai",
                [128] = "Hebrew",
                [0] = "Invalid"
            }, new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
            {
                ["Bulgarian"] = (byte)1,
                ["Romanian"] = (byte)2,
                ["Chinese"] = (byte)4,
                ["Japanese"] = (byte)8,
                ["Korean"] = (byte)16,
                ["Taiwanese"] = (byte)32,
                ["Thai"] = (byte)64,
                ["Hebrew"] = (byte)128,
                ["Invalid"] = (byte)0
            }, _ => null);
        }

        /// <summary>
        /// Only the low six bits are named in this last language byte. Values 64 and 128 have no
        /// entry, so the largest mask made only of named bits is 63.
        /// </summary>
        private static ProfileTypeInfo CreateLanguageBits4Info()
        {
            // The names are stored without spaces, such as "BrazilianPortuguese"; the ignore-case
            // comparer forgives letter case but not a missing or extra space.
            return new ProfileTypeInfo(false, new Dictionary<int, string>
            {
                [1] = "BrazilianPortuguese",
                [2] = "Indonesian",
                [4] = "Malaysian",
                [8] = "Vietnamese",
                [16] = "Burmese",
                [32] = "Mongolian",
                [0] = "Invalid"
            }, new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
            {
                ["BrazilianPortuguese"] = (byte)1,
                ["Indonesian"] = (byte)2,
                ["Malaysian"] = (byte)4,
                ["Vietnamese"] = (byte)8,
                ["Burmese"] = (byte)16,
                ["Mongolian"] = (byte)32,
                ["Invalid"] = (byte)0
            }, _ => null);
        }

        /// <summary>
        /// Unlike the explicit tables, this one takes its integer-to-name side from the LapTrigger
        /// enum and passes true as the first argument.
        /// </summary>
        private static ProfileTypeInfo CreateLapTriggerInfo()
        {
            // Enum.TryParse with ignoreCase true accepts names in any case and also numeric
            // strings, so "3" parses even though the name table holds "PositionStart". An
            // undefined number such as "42" also succeeds and yields an enum value with no name. A
            // failed parse yields null. The name table still maps each name to a boxed byte, from
            // 0 to 8 plus 255.
            return new ProfileTypeInfo(true, ProfileTypeInfo.GetEnumNames<LapTrigger>(), new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
            {
                ["Manual"] = (byte)0,
                ["Time"] = (byte)1,
                ["Distance"] = (byte)2,
                ["PositionStart"] = (byte)3,
                ["PositionLap"] = (byte)4,
                ["PositionWaypoint"] = (byte)5,
                ["PositionMarked"] = (byte)6,
                ["SessionEnd"] = (byte)7,
                ["FitnessEquipment"] = (byte)8,
                ["Invalid"] = (byte)255
            }, static value => Enum.TryParse<LapTrigger>(value, true, out var parsed) ? parsed : null);
        }

        /// <summary>
        /// Values run from 0 to 41 with 35 left out, and 65535, ushort.MaxValue, is named Invalid.
        /// The whole table is written out, and the parser returns null.
        /// </summary>
        private static ProfileTypeInfo CreateLateralRaiseExerciseNameInfo()
        {
            // The leading underscore in "_45DegreeCableExternalRotation" is part of the stored
            // name, so a lookup by name must include it. Ignoring case does not cover it. Value 35
            // has no key in either table.
            return new ProfileTypeInfo(false, new Dictionary<int, string>
            {
                [0] = "_45DegreeCableExternalRotation",
                [1] = "AlternatingLateralRaiseWithStaticHold",
                [2] = "BarMuscleUp",
                [3] = "BentOverLateralRaise",
                [4] = "CableDiagonalRaise",
                [5] = "CableFrontRaise",
                [6] = "CalorieRow",
                [7] = "ComboShoulderRaise",
                [8] = "DumbbellDiagonalRaise",
                [9] = "DumbbellVRaise",
                [10] = "FrontRaise",
                [11] = "LeaningDumbbellLateralRaise",
                [12] = "LyingDumbbellRaise",
                [13] = "MuscleUp",
                [14] = "OneArmCableLateralRaise",
                [15] = "OverhandGripRearLateralRaise",
                [16] = "PlateRaises",
                [17] = "RingDip",
                [18] = "WeightedRingDip",
                [19] = "RingMuscleUp",
                [20] = "WeightedRingMuscleUp",
                [21] = "RopeClimb",
                [22] = "WeightedRopeClimb",
                [23] = "Scaption",
                [24] = "SeatedLateralRaise",
                [25] = "SeatedRearLateralRaise",
                [26] = "SideLyingLateralRaise",
                [27] = "StandingLift",
                [28] = "SuspendedRow",
                [29] = "UnderhandGripRearLateralRaise",
                [30] = "WallSlide",
                [31] = "WeightedWallSlide",
                [32] = "ArmCircles",
                [33] = "ShavingTheHead",
                [34] = "DumbbellLateralRaise",
                [36] = "RingDipKipping",
                [37] = "WallWalk",
                [38] = "DumbbellFrontRaiseWheelchair",
                [39] = "DumbbellLateralRaiseWheelchair",
                [40] = "PoleDoubleArmOverheadAndForwardWheelchair",
                [41] = "PoleStraightArmOverheadWheelchair",
                [65535] = "Invalid"
            }, new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
            {
                ["_45DegreeCableExternalRotation"] = (ushort)0,
                ["AlternatingLateralRaiseWithStaticHold"] = (ushort)1,
                ["BarMuscleUp"] = (ushort)2,
                ["BentOverLateralRaise"] = (ushort)3,
                ["CableDiagonalRaise"] = (ushort)4,
                ["CableFrontRaise"] = (ushort)5,
                ["CalorieRow"] = (ushort)6,
                ["ComboShoulderRaise"] = (ushort)7,
                ["DumbbellDiagonalRaise"] = (ushort)8,
                ["DumbbellVRaise"] = (ushort)9,
                ["FrontRaise"] = (ushort)10,
                ["LeaningDumbbellLateralRaise"] = (ushort)11,
                ["LyingDumbbellRaise"] = (ushort)12,
                ["MuscleUp"] = (ushort)13,
                ["OneArmCableLateralRaise"] = (ushort)14,
                ["OverhandGripRearLateralRaise"] = (ushort)15,
                ["PlateRaises"] = (ushort)16,
                ["RingDip"] = (ushort)17,
                ["WeightedRingDip"] = (ushort)18,
                ["RingMuscleUp"] = (ushort)19,
                ["WeightedRingMuscleUp"] = (ushort)20,
                ["RopeClimb"] = (ushort)21,
                ["WeightedRopeClimb"] = (ushort)22,
                ["Scaption"] = (ushort)23,
                ["SeatedLateralRaise"] = (ushort)24,
                ["SeatedRearLateralRaise"] = (ushort)25,
                ["SideLyingLateralRaise"] = (ushort)26,
                ["StandingLift"] = (ushort)27,
                ["SuspendedRow"] = (ushort)28,
                ["UnderhandGripRearLateralRaise"] = (ushort)29,
                ["WallSlide"] = (ushort)30,
                ["WeightedWallSlide"] = (ushort)31,
                ["ArmCircles"] = (ushort)32,
                ["ShavingTheHead"] = (ushort)33,
                ["DumbbellLateralRaise"] = (ushort)34,
                ["RingDipKipping"] = (ushort)36,
                ["WallWalk"] = (ushort)37,
                ["DumbbellFrontRaiseWheelchair"] = (ushort)38,
                ["DumbbellLateralRaiseWheelchair"] = (ushort)39,
                ["PoleDoubleArmOverheadAndForwardWheelchair"] = (ushort)40,
                ["PoleStraightArmOverheadWheelchair"] = (ushort)41,
                ["Invalid"] = (ushort)65535
            }, _ => null);
        }

        /// <summary>
        /// Splits a byte into two parts: Mask, 127 (0x7F), covers the low seven bits, and Right,
        /// 128 (0x80), is the top bit.
        /// </summary>
        private static ProfileTypeInfo CreateLeftRightBalanceInfo()
        {
            // Worked example: 178 is 0x80 | 50, so 178 & 127 gives 50 and 178 & 128 is non-zero.
            // Invalid, 255, has every bit set, so it equals Mask | Right.
            return new ProfileTypeInfo(false, new Dictionary<int, string>
            {
                [127] = "Mask",
                [128] = "Right",
                [255] = "Invalid"
            }, new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
            {
                ["Mask"] = (byte)127,
                ["Right"] = (byte)128,
                ["Invalid"] = (byte)255
            }, _ => null);
        }

        /// <summary>
        /// The same split as the byte version but over a ushort: Mask is 16383 (0x3FFF, the low
        /// fourteen bits) and Right is 32768 (0x8000, the top bit).
        /// </summary>
        private static ProfileTypeInfo CreateLeftRightBalance100Info()
        {
            // Bit 0x4000 lies in neither Mask nor Right. Worked example: 37768 is 0x8000 | 5000,
            // so 37768 & 0x3FFF gives 5000 and the Right bit is set.
            return new ProfileTypeInfo(false, new Dictionary<int, string>
            {
                [16383] = "Mask",
                [32768] = "Right",
                [65535] = "Invalid"
            }, new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
            {
                ["Mask"] = (ushort)16383,
                ["Right"] = (ushort)32768,
                ["Invalid"] = (ushort)65535
            }, _ => null);
        }

        /// <summary>
        /// Values run from 0 to 13 with no gaps, plus 65535 named Invalid, all boxed as ushort.
        /// </summary>
        private static ProfileTypeInfo CreateLegCurlExerciseNameInfo()
        {
            // A value from 14 to 65534 has no key in this table. A name such as "legcurl" still
            // finds (ushort)0 because the comparer ignores case.
            return new ProfileTypeInfo(false, new Dictionary<int, string>
            {
                [0] = "LegCurl",
                [1] = "WeightedLegCurl",
                [2] = "GoodMorning",
                [3] = "SeatedBarbellGoodMorning",
                [4] = "SingleLegBarbellGoodMorning",
                [5] = "SingleLegSlidingLegCurl",
                [6] = "SlidingLegCurl",
                [7] = "SplitBarbellGoodMorning",
                [8] = "SplitStanceExtension",
                [9] = "StaggeredStanceGoodMorning",
                [10] = "SwissBallHipRaiseAndLegCurl",
                [11] = "ZercherGoodMorning",
                [12] = "BandGoodMorning",
                [13] = "BarGoodMorning",
                [65535] = "Invalid"
            }, new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
            {
                ["LegCurl"] = (ushort)0,
                ["WeightedLegCurl"] = (ushort)1,
                ["GoodMorning"] = (ushort)2,
                ["SeatedBarbellGoodMorning"] = (ushort)3,
                ["SingleLegBarbellGoodMorning"] = (ushort)4,
                ["SingleLegSlidingLegCurl"] = (ushort)5,
                ["SlidingLegCurl"] = (ushort)6,
                ["SplitBarbellGoodMorning"] = (ushort)7,
                ["SplitStanceExtension"] = (ushort)8,
                ["StaggeredStanceGoodMorning"] = (ushort)9,
                ["SwissBallHipRaiseAndLegCurl"] = (ushort)10,
                ["ZercherGoodMorning"] = (ushort)11,
                ["BandGoodMorning"] = (ushort)12,
                ["BarGoodMorning"] = (ushort)13,
                ["Invalid"] = (ushort)65535
            }, _ => null);
        }

        /// <summary>
        /// Values run from 0 to 21 with no gaps, plus 65535 named Invalid. Related names are not
        /// grouped by number: HangingKneeRaise is 0 and WeightedHangingKneeRaise is 19.
        /// </summary>
        private static ProfileTypeInfo CreateLegRaiseExerciseNameInfo()
        {
            // Both directions are listed by hand, so each of the twenty-three pairs has to match
            // between the two tables; the parser delegate adds nothing because it returns null.
            return new ProfileTypeInfo(false, new Dictionary<int, string>
            {
                [0] = "HangingKneeRaise",
                [1] = "HangingLegRaise",
                [2] = "WeightedHangingLegRaise",
                [3] = "HangingSingleLegRaise",
                [4] = "WeightedHangingSingleLegRaise",
                [5] = "KettlebellLegRaises",
                [6] = "LegLoweringDrill",
                [7] = "WeightedLegLoweringDrill",
                [8] = "LyingStraightLegRaise",
                [9] = "WeightedLyingStraightLegRaise",
                [10] = "MedicineBallLegDrops",
                [11] = "QuadrupedLegRaise",
                [12] = "WeightedQuadrupedLegRaise",
                [13] = "ReverseLegRaise",
                [14] = "WeightedReverseLegRaise",
                [15] = "ReverseLegRaiseOnSwissBall",
                [16] = "WeightedReverseLegRaiseOnSwissBall",
                [17] = "SingleLegLoweringDrill",
                [18] = "WeightedSingleLegLoweringDrill",
                [19] = "WeightedHangingKneeRaise",
                [20] = "LateralStepover",
                [21] = "WeightedLateralStepover",
                [65535] = "Invalid"
            }, new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
            {
                ["HangingKneeRaise"] = (ushort)0,
                ["HangingLegRaise"] = (ushort)1,
                ["WeightedHangingLegRaise"] = (ushort)2,
                ["HangingSingleLegRaise"] = (ushort)3,
                ["WeightedHangingSingleLegRaise"] = (ushort)4,
                ["KettlebellLegRaises"] = (ushort)5,
                ["LegLoweringDrill"] = (ushort)6,
                ["WeightedLegLoweringDrill"] = (ushort)7,
                ["LyingStraightLegRaise"] = (ushort)8,
                ["WeightedLyingStraightLegRaise"] = (ushort)9,
                ["MedicineBallLegDrops"] = (ushort)10,
                ["QuadrupedLegRaise"] = (ushort)11,
                ["WeightedQuadrupedLegRaise"] = (ushort)12,
                ["ReverseLegRaise"] = (ushort)13,
                ["WeightedReverseLegRaise"] = (ushort)14,
                ["ReverseLegRaiseOnSwissBall"] = (ushort)15,
                ["WeightedReverseLegRaiseOnSwissBall"] = (ushort)16,
                ["SingleLegLoweringDrill"] = (ushort)17,
                ["WeightedSingleLegLoweringDrill"] = (ushort)18,
                ["WeightedHangingKneeRaise"] = (ushort)19,
                ["LateralStepover"] = (ushort)20,
                ["WeightedLateralStepover"] = (ushort)21,
                ["Invalid"] = (ushort)65535
            }, _ => null);
        }

        /// <summary>
        /// Enum-backed like LapTrigger. Its name table holds only Idle 0, Active 1 and Invalid 255
        /// as bytes.
        /// </summary>
        private static ProfileTypeInfo CreateLengthTypeInfo()
        {
            // Enum.TryParse with ignoreCase true turns "active" or "1" into the enum value and
            // anything it cannot parse into null.
            return new ProfileTypeInfo(true, ProfileTypeInfo.GetEnumNames<LengthType>(), new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
            {
                ["Idle"] = (byte)0,
                ["Active"] = (byte)1,
                ["Invalid"] = (byte)255
            }, static value => Enum.TryParse<LengthType>(value, true, out var parsed) ? parsed : null);
        }

        /// <summary>
        /// Only one value is named in the integer table, Min at 0x10000000 (268435456), which fits
        /// in an int key.
        /// </summary>
        private static ProfileTypeInfo CreateLocalDateTimeInfo()
        {
            // Invalid, 0xFFFFFFFF, appears only in the name table as a boxed uint. Its value is
            // above int.MaxValue, so it cannot be a key of the int-keyed first table.
            return new ProfileTypeInfo(false, new Dictionary<int, string>
            {
                [0x10000000] = "Min"
            }, new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
            {
                ["Min"] = (uint)0x10000000,
                ["Invalid"] = (uint)0xFFFFFFFF
            }, _ => null);
        }

        /// <summary>
        /// Byte codes with gaps: 6 to 9 and 11 have no name, and 255 is named Invalid.
        /// </summary>
        private static ProfileTypeInfo CreateLocalDeviceTypeInfo()
        {
            // A device byte of 7, for example, has no key here. "gpsglonass" still finds (byte)2
            // through the case-insensitive name table.
            return new ProfileTypeInfo(false, new Dictionary<int, string>
            {
                [0] = "Gps",
                [1] = "Glonass",
                [2] = "GpsGlonass",
                [3] = "Accelerometer",
                [4] = "Barometer",
                [5] = "Temperature",
                [10] = "Whr",
                [12] = "SensorHub",
                [255] = "Invalid"
            }, new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
            {
                ["Gps"] = (byte)0,
                ["Glonass"] = (byte)1,
                ["GpsGlonass"] = (byte)2,
                ["Accelerometer"] = (byte)3,
                ["Barometer"] = (byte)4,
                ["Temperature"] = (byte)5,
                ["Whr"] = (byte)10,
                ["SensorHub"] = (byte)12,
                ["Invalid"] = (byte)255
            }, _ => null);
        }

        /// <summary>
        /// The integer-to-name table is empty, so no value of this type has a name when read by
        /// number.
        /// </summary>
        private static ProfileTypeInfo CreateLocaltimeIntoDayInfo()
        {
            // The only named value is Invalid, 0xFFFFFFFF, boxed as uint. It is above
            // int.MaxValue, so it has no entry in the empty int-keyed table.
            return new ProfileTypeInfo(false, new Dictionary<int, string>
            {
            }, new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
            {
                ["Invalid"] = (uint)0xFFFFFFFF
            }, _ => null);
        }
    }
}
