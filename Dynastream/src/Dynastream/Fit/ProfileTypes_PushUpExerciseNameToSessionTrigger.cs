/*
 * Builds the name-and-number lookup tables for a batch of profile types, with each factory
 * returning one ProfileTypeInfo made from a number-to-name table, a case-insensitive
 * name-to-number map and a string parser. Two shapes recur. The exercise-name factories (push-up,
 * row, run, indoor run, sandbag) write every pair by hand in both directions, box values as
 * ushort, and pass false with a parser that always yields null. The others take their names from
 * an enum through GetEnumNames, box values as byte, and pass true with a case-insensitive
 * Enum.TryParse parser. Each call builds new dictionaries and touches no shared state, so the
 * factories can run in any order.
 */
using System;
using System.Collections.Generic;

namespace Dynastream.Fit
{
    public static partial class ProfileTypes
    {
        /// <summary>
        /// Hand-built table. Numbers 0 through 90 run without gaps, then jump to 65535, so a number
        /// such as 91 or 1000 has no entry in _val. _val and _map hold the same 92 pairs in
        /// opposite directions, so a new exercise needs one line in each, with the same number in
        /// both.
        /// </summary>
        private static ProfileTypeInfo CreatePushUpExerciseNameInfo()
        {
            // Keys are int here even though _map boxes the same numbers as ushort. Assigning
            // through the indexer overwrites an existing key, so a repeated number would silently
            // replace the earlier name instead of throwing.
            var _val = new Dictionary<int, string>();
            _val[0] = "ChestPressWithBand";
            _val[1] = "AlternatingStaggeredPushUp";
            _val[2] = "WeightedAlternatingStaggeredPushUp";
            _val[3] = "AlternatingHandsMedicineBallPushUp";
            _val[4] = "WeightedAlternatingHandsMedicineBallPushUp";
            _val[5] = "BosuBallPushUp";
            _val[6] = "WeightedBosuBallPushUp";
            _val[7] = "ClappingPushUp";
            _val[8] = "WeightedClappingPushUp";
            _val[9] = "CloseGripMedicineBallPushUp";
            _val[10] = "WeightedCloseGripMedicineBallPushUp";
            _val[11] = "CloseHandsPushUp";
            _val[12] = "WeightedCloseHandsPushUp";
            _val[13] = "DeclinePushUp";
            _val[14] = "WeightedDeclinePushUp";
            _val[15] = "DiamondPushUp";
            _val[16] = "WeightedDiamondPushUp";
            _val[17] = "ExplosiveCrossoverPushUp";
            _val[18] = "WeightedExplosiveCrossoverPushUp";
            _val[19] = "ExplosivePushUp";
            _val[20] = "WeightedExplosivePushUp";
            _val[21] = "FeetElevatedSideToSidePushUp";
            _val[22] = "WeightedFeetElevatedSideToSidePushUp";
            _val[23] = "HandReleasePushUp";
            _val[24] = "WeightedHandReleasePushUp";
            _val[25] = "HandstandPushUp";
            _val[26] = "WeightedHandstandPushUp";
            _val[27] = "InclinePushUp";
            _val[28] = "WeightedInclinePushUp";
            _val[29] = "IsometricExplosivePushUp";
            _val[30] = "WeightedIsometricExplosivePushUp";
            _val[31] = "JudoPushUp";
            _val[32] = "WeightedJudoPushUp";
            _val[33] = "KneelingPushUp";
            _val[34] = "WeightedKneelingPushUp";
            _val[35] = "MedicineBallChestPass";
            _val[36] = "MedicineBallPushUp";
            _val[37] = "WeightedMedicineBallPushUp";
            _val[38] = "OneArmPushUp";
            _val[39] = "WeightedOneArmPushUp";
            _val[40] = "WeightedPushUp";
            _val[41] = "PushUpAndRow";
            _val[42] = "WeightedPushUpAndRow";
            _val[43] = "PushUpPlus";
            _val[44] = "WeightedPushUpPlus";
            _val[45] = "PushUpWithFeetOnSwissBall";
            _val[46] = "WeightedPushUpWithFeetOnSwissBall";
            _val[47] = "PushUpWithOneHandOnMedicineBall";
            _val[48] = "WeightedPushUpWithOneHandOnMedicineBall";
            _val[49] = "ShoulderPushUp";
            _val[50] = "WeightedShoulderPushUp";
            _val[51] = "SingleArmMedicineBallPushUp";
            _val[52] = "WeightedSingleArmMedicineBallPushUp";
            _val[53] = "SpidermanPushUp";
            _val[54] = "WeightedSpidermanPushUp";
            _val[55] = "StackedFeetPushUp";
            _val[56] = "WeightedStackedFeetPushUp";
            _val[57] = "StaggeredHandsPushUp";
            _val[58] = "WeightedStaggeredHandsPushUp";
            _val[59] = "SuspendedPushUp";
            _val[60] = "WeightedSuspendedPushUp";
            _val[61] = "SwissBallPushUp";
            _val[62] = "WeightedSwissBallPushUp";
            _val[63] = "SwissBallPushUpPlus";
            _val[64] = "WeightedSwissBallPushUpPlus";
            _val[65] = "TPushUp";
            _val[66] = "WeightedTPushUp";
            _val[67] = "TripleStopPushUp";
            _val[68] = "WeightedTripleStopPushUp";
            _val[69] = "WideHandsPushUp";
            _val[70] = "WeightedWideHandsPushUp";
            _val[71] = "ParalletteHandstandPushUp";
            _val[72] = "WeightedParalletteHandstandPushUp";
            _val[73] = "RingHandstandPushUp";
            _val[74] = "WeightedRingHandstandPushUp";
            _val[75] = "RingPushUp";
            _val[76] = "WeightedRingPushUp";
            _val[77] = "PushUp";
            // The name is kept letter for letter with a lowercase u. Because _map ignores case,
            // "PilatesPushUp" still finds 78, but reading 78 back through _val gives
            // "PilatesPushup".
            _val[78] = "PilatesPushup";
            _val[79] = "DynamicPushUp";
            _val[80] = "KippingHandstandPushUp";
            _val[81] = "ShoulderTappingPushUp";
            _val[82] = "BicepsPushUp";
            _val[83] = "HinduPushUp";
            _val[84] = "PikePushUp";
            _val[85] = "WideGripPushUp";
            _val[86] = "WeightedBicepsPushUp";
            _val[87] = "WeightedHinduPushUp";
            _val[88] = "WeightedPikePushUp";
            _val[89] = "KippingParalletteHandstandPushUp";
            _val[90] = "WallPushUp";
            // 65535 is ushort.MaxValue, the top of the 16-bit range the _map values use. It sits
            // far outside the 0..90 run.
            _val[65535] = "Invalid";

            // OrdinalIgnoreCase compares characters without culture rules, ignoring only case:
            // "diamondpushup" and "DIAMONDPUSHUP" both find 15, but a name with any letter changed
            // finds nothing. Each value is boxed as ushort, so a reader must unbox it as ushort;
            // casting the object straight to int throws InvalidCastException.
            var _map = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            _map["ChestPressWithBand"] = (ushort)0;
            _map["AlternatingStaggeredPushUp"] = (ushort)1;
            _map["WeightedAlternatingStaggeredPushUp"] = (ushort)2;
            _map["AlternatingHandsMedicineBallPushUp"] = (ushort)3;
            _map["WeightedAlternatingHandsMedicineBallPushUp"] = (ushort)4;
            _map["BosuBallPushUp"] = (ushort)5;
            _map["WeightedBosuBallPushUp"] = (ushort)6;
            _map["ClappingPushUp"] = (ushort)7;
            _map["WeightedClappingPushUp"] = (ushort)8;
            _map["CloseGripMedicineBallPushUp"] = (ushort)9;
            _map["WeightedCloseGripMedicineBallPushUp"] = (ushort)10;
            _map["CloseHandsPushUp"] = (ushort)11;
            _map["WeightedCloseHandsPushUp"] = (ushort)12;
            _map["DeclinePushUp"] = (ushort)13;
            _map["WeightedDeclinePushUp"] = (ushort)14;
            _map["DiamondPushUp"] = (ushort)15;
            _map["WeightedDiamondPushUp"] = (ushort)16;
            _map["ExplosiveCrossoverPushUp"] = (ushort)17;
            _map["WeightedExplosiveCrossoverPushUp"] = (ushort)18;
            _map["ExplosivePushUp"] = (ushort)19;
            _map["WeightedExplosivePushUp"] = (ushort)20;
            _map["FeetElevatedSideToSidePushUp"] = (ushort)21;
            _map["WeightedFeetElevatedSideToSidePushUp"] = (ushort)22;
            _map["HandReleasePushUp"] = (ushort)23;
            _map["WeightedHandReleasePushUp"] = (ushort)24;
            _map["HandstandPushUp"] = (ushort)25;
            _map["WeightedHandstandPushUp"] = (ushort)26;
            _map["InclinePushUp"] = (ushort)27;
            _map["WeightedInclinePushUp"] = (ushort)28;
            _map["IsometricExplosivePushUp"] = (ushort)29;
            _map["WeightedIsometricExplosivePushUp"] = (ushort)30;
            _map["JudoPushUp"] = (ushort)31;
            _map["WeightedJudoPushUp"] = (ushort)32;
            _map["KneelingPushUp"] = (ushort)33;
            _map["WeightedKneelingPushUp"] = (ushort)34;
            _map["MedicineBallChestPass"] = (ushort)35;
            _map["MedicineBallPushUp"] = (ushort)36;
            _map["WeightedMedicineBallPushUp"] = (ushort)37;
            _map["OneArmPushUp"] = (ushort)38;
            _map["WeightedOneArmPushUp"] = (ushort)39;
            _map["WeightedPushUp"] = (ushort)40;
            _map["PushUpAndRow"] = (ushort)41;
            _map["WeightedPushUpAndRow"] = (ushort)42;
            _map["PushUpPlus"] = (ushort)43;
            _map["WeightedPushUpPlus"] = (ushort)44;
            _map["PushUpWithFeetOnSwissBall"] = (ushort)45;
            _map["WeightedPushUpWithFeetOnSwissBall"] = (ushort)46;
            _map["PushUpWithOneHandOnMedicineBall"] = (ushort)47;
            _map["WeightedPushUpWithOneHandOnMedicineBall"] = (ushort)48;
            _map["ShoulderPushUp"] = (ushort)49;
            _map["WeightedShoulderPushUp"] = (ushort)50;
            _map["SingleArmMedicineBallPushUp"] = (ushort)51;
            _map["WeightedSingleArmMedicineBallPushUp"] = (ushort)52;
            _map["SpidermanPushUp"] = (ushort)53;
            _map["WeightedSpidermanPushUp"] = (ushort)54;
            _map["StackedFeetPushUp"] = (ushort)55;
            _map["WeightedStackedFeetPushUp"] = (ushort)56;
            _map["StaggeredHandsPushUp"] = (ushort)57;
            _map["WeightedStaggeredHandsPushUp"] = (ushort)58;
            _map["SuspendedPushUp"] = (ushort)59;
            _map["WeightedSuspendedPushUp"] = (ushort)60;
            _map["SwissBallPushUp"] = (ushort)61;
            _map["WeightedSwissBallPushUp"] = (ushort)62;
            _map["SwissBallPushUpPlus"] = (ushort)63;
            _map["WeightedSwissBallPushUpPlus"] = (ushort)64;
            _map["TPushUp"] = (ushort)65;
            _map["WeightedTPushUp"] = (ushort)66;
            _map["TripleStopPushUp"] = (ushort)67;
            _map["WeightedTripleStopPushUp"] = (ushort)68;
            _map["WideHandsPushUp"] = (ushort)69;
            _map["WeightedWideHandsPushUp"] = (ushort)70;
            _map["ParalletteHandstandPushUp"] = (ushort)71;
            _map["WeightedParalletteHandstandPushUp"] = (ushort)72;
            _map["RingHandstandPushUp"] = (ushort)73;
            _map["WeightedRingHandstandPushUp"] = (ushort)74;
            _map["RingPushUp"] = (ushort)75;
            _map["WeightedRingPushUp"] = (ushort)76;
            _map["PushUp"] = (ushort)77;
            _map["PilatesPushup"] = (ushort)78;
            _map["DynamicPushUp"] = (ushort)79;
            _map["KippingHandstandPushUp"] = (ushort)80;
            _map["ShoulderTappingPushUp"] = (ushort)81;
            _map["BicepsPushUp"] = (ushort)82;
            _map["HinduPushUp"] = (ushort)83;
            _map["PikePushUp"] = (ushort)84;
            _map["WideGripPushUp"] = (ushort)85;
            _map["WeightedBicepsPushUp"] = (ushort)86;
            _map["WeightedHinduPushUp"] = (ushort)87;
            _map["WeightedPikePushUp"] = (ushort)88;
            _map["KippingParalletteHandstandPushUp"] = (ushort)89;
            _map["WallPushUp"] = (ushort)90;
            _map["Invalid"] = (ushort)65535;

            // This factory passes false, its own _val instead of GetEnumNames, and a parser that
            // returns null for every input, including null. That delegate therefore never turns a
            // string into a value for this type; in this factory, names resolve to numbers only
            // through _map.
            return new ProfileTypeInfo(
                false,
                _val,
                _map,
                _ => null
            );
        }

        /// <summary>
        /// Enum-backed shape. The number-to-name side comes from PwrZoneCalc through GetEnumNames,
        /// while _map still lists each name with a byte value by hand.
        /// </summary>
        private static ProfileTypeInfo CreatePwrZoneCalcInfo()
        {
            // Nothing here checks _map against the PwrZoneCalc members. If an enum member is added
            // without a matching line here, GetEnumNames and the parser know the new name but _map
            // does not.
            var _map = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            _map["Custom"] = (byte)0;
            _map["PercentFtp"] = (byte)1;
            _map["Invalid"] = (byte)255;

            // The parser calls TryParse with ignoreCase true, so "percentftp" yields
            // PwrZoneCalc.PercentFtp, boxed as object. Text that is neither a member name nor a
            // number, or a null string, makes TryParse return false and the lambda return null.
            // TryParse also accepts numeric text and returns the enum value with that number, even
            // when no member is named for it.
            return new ProfileTypeInfo(
                true,
                ProfileTypeInfo.GetEnumNames<PwrZoneCalc>(),
                _map,
                s => Enum.TryParse(s, true, out PwrZoneCalc value) ? value : null
            );
        }

        /// <summary>
        /// Same enum-backed shape as CreatePwrZoneCalcInfo: four levels at 0..3 in _map, plus
        /// Invalid at 255, which is byte.MaxValue.
        /// </summary>
        private static ProfileTypeInfo CreateRadarThreatLevelTypeInfo()
        {
            var _map = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            _map["ThreatUnknown"] = (byte)0;
            _map["ThreatNone"] = (byte)1;
            _map["ThreatApproaching"] = (byte)2;
            _map["ThreatApproachingFast"] = (byte)3;
            _map["Invalid"] = (byte)255;

            // For example, "threatapproachingfast" parses to
            // RadarThreatLevelType.ThreatApproachingFast through the lambda, and "approachingfast"
            // looks up 3 in _map only if spelled in full. A partial name such as "Fast" fails
            // TryParse, so the lambda returns null.
            return new ProfileTypeInfo(
                true,
                ProfileTypeInfo.GetEnumNames<RadarThreatLevelType>(),
                _map,
                s => Enum.TryParse(s, true, out RadarThreatLevelType value) ? value : null
            );
        }

        /// <summary>
        /// Enum-backed. _map holds four positions at 0..3 and Invalid at 255. Names 2 and 3 are
        /// separate entries, not combinations of 0 and 1.
        /// </summary>
        private static ProfileTypeInfo CreateRiderPositionTypeInfo()
        {
            var _map = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            _map["Seated"] = (byte)0;
            _map["Standing"] = (byte)1;
            _map["TransitionToSeated"] = (byte)2;
            _map["TransitionToStanding"] = (byte)3;
            _map["Invalid"] = (byte)255;

            // The boolean, the enum-derived names and the TryParse parser are wired the same way
            // as in the other enum-backed factories, so a change to that pattern has to be
            // repeated in each.
            return new ProfileTypeInfo(
                true,
                ProfileTypeInfo.GetEnumNames<RiderPositionType>(),
                _map,
                s => Enum.TryParse(s, true, out RiderPositionType value) ? value : null
            );
        }

        /// <summary>
        /// Hand-built like the push-up table, with 0 through 52 contiguous plus 65535. The numbers
        /// here belong to this type only: the same text under another factory can carry a different
        /// number.
        /// </summary>
        private static ProfileTypeInfo CreateRowExerciseNameInfo()
        {
            var _val = new Dictionary<int, string>();
            _val[0] = "BarbellStraightLegDeadliftToRow";
            _val[1] = "CableRowStanding";
            _val[2] = "DumbbellRow";
            _val[3] = "ElevatedFeetInvertedRow";
            _val[4] = "WeightedElevatedFeetInvertedRow";
            _val[5] = "FacePull";
            _val[6] = "FacePullWithExternalRotation";
            _val[7] = "InvertedRowWithFeetOnSwissBall";
            _val[8] = "WeightedInvertedRowWithFeetOnSwissBall";
            _val[9] = "KettlebellRow";
            _val[10] = "ModifiedInvertedRow";
            _val[11] = "WeightedModifiedInvertedRow";
            _val[12] = "NeutralGripAlternatingDumbbellRow";
            _val[13] = "OneArmBentOverRow";
            _val[14] = "OneLeggedDumbbellRow";
            _val[15] = "RenegadeRow";
            _val[16] = "ReverseGripBarbellRow";
            _val[17] = "RopeHandleCableRow";
            _val[18] = "SeatedCableRow";
            _val[19] = "SeatedDumbbellRow";
            _val[20] = "SingleArmCableRow";
            _val[21] = "SingleArmCableRowAndRotation";
            _val[22] = "SingleArmInvertedRow";
            _val[23] = "WeightedSingleArmInvertedRow";
            _val[24] = "SingleArmNeutralGripDumbbellRow";
            _val[25] = "SingleArmNeutralGripDumbbellRowAndRotation";
            _val[26] = "SuspendedInvertedRow";
            _val[27] = "WeightedSuspendedInvertedRow";
            _val[28] = "TBarRow";
            _val[29] = "TowelGripInvertedRow";
            _val[30] = "WeightedTowelGripInvertedRow";
            _val[31] = "UnderhandGripCableRow";
            _val[32] = "VGripCableRow";
            _val[33] = "WideGripSeatedCableRow";
            _val[34] = "AlternatingDumbbellRow";
            _val[35] = "InvertedRow";
            // "Row" also appears in the sandbag table as 13. The dictionaries are built per
            // factory, so a name resolves to 36 only when looked up in this type's _map.
            _val[36] = "Row";
            _val[37] = "WeightedRow";
            _val[38] = "IndoorRow";
            _val[39] = "BandedFacePulls";
            _val[40] = "ChestSupportedDumbbellRow";
            _val[41] = "DeclineRingRow";
            _val[42] = "ElevatedRingRow";
            _val[43] = "RdlBentOverRowWithBarbellDumbbell";
            _val[44] = "RingRow";
            _val[45] = "BarbellRow";
            _val[46] = "BentOverRowWithBarbell";
            // Lookups match letters exactly apart from case, so "BentOverRowWithDumbbell" does not
            // find 47; only this spelling does, in both _val and _map.
            _val[47] = "BentOverRowWithDumbell";
            _val[48] = "SeatedUnderhandGripCableRow";
            _val[49] = "TrxInvertedRow";
            _val[50] = "WeightedInvertedRow";
            _val[51] = "WeightedTrxInvertedRow";
            _val[52] = "DumbbellRowWheelchair";
            // 65535 again ends the table, so 53 through 65534 have no names.
            _val[65535] = "Invalid";

            // Same case-insensitive comparer and ushort boxing as the push-up map, with the same
            // 54 pairs as _val read in reverse.
            var _map = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            _map["BarbellStraightLegDeadliftToRow"] = (ushort)0;
            _map["CableRowStanding"] = (ushort)1;
            _map["DumbbellRow"] = (ushort)2;
            _map["ElevatedFeetInvertedRow"] = (ushort)3;
            _map["WeightedElevatedFeetInvertedRow"] = (ushort)4;
            _map["FacePull"] = (ushort)5;
            _map["FacePullWithExternalRotation"] = (ushort)6;
            _map["InvertedRowWithFeetOnSwissBall"] = (ushort)7;
            _map["WeightedInvertedRowWithFeetOnSwissBall"] = (ushort)8;
            _map["KettlebellRow"] = (ushort)9;
            _map["ModifiedInvertedRow"] = (ushort)10;
            _map["WeightedModifiedInvertedRow"] = (ushort)11;
            _map["NeutralGripAlternatingDumbbellRow"] = (ushort)12;
            _map["OneArmBentOverRow"] = (ushort)13;
            _map["OneLeggedDumbbellRow"] = (ushort)14;
            _map["RenegadeRow"] = (ushort)15;
            _map["ReverseGripBarbellRow"] = (ushort)16;
            _map["RopeHandleCableRow"] = (ushort)17;
            _map["SeatedCableRow"] = (ushort)18;
            _map["SeatedDumbbellRow"] = (ushort)19;
            _map["SingleArmCableRow"] = (ushort)20;
            _map["SingleArmCableRowAndRotation"] = (ushort)21;
            _map["SingleArmInvertedRow"] = (ushort)22;
            _map["WeightedSingleArmInvertedRow"] = (ushort)23;
            _map["SingleArmNeutralGripDumbbellRow"] = (ushort)24;
            _map["SingleArmNeutralGripDumbbellRowAndRotation"] = (ushort)25;
            _map["SuspendedInvertedRow"] = (ushort)26;
            _map["WeightedSuspendedInvertedRow"] = (ushort)27;
            _map["TBarRow"] = (ushort)28;
            _map["TowelGripInvertedRow"] = (ushort)29;
            _map["WeightedTowelGripInvertedRow"] = (ushort)30;
            _map["UnderhandGripCableRow"] = (ushort)31;
            _map["VGripCableRow"] = (ushort)32;
            _map["WideGripSeatedCableRow"] = (ushort)33;
            _map["AlternatingDumbbellRow"] = (ushort)34;
            _map["InvertedRow"] = (ushort)35;
            _map["Row"] = (ushort)36;
            _map["WeightedRow"] = (ushort)37;
            _map["IndoorRow"] = (ushort)38;
            _map["BandedFacePulls"] = (ushort)39;
            _map["ChestSupportedDumbbellRow"] = (ushort)40;
            _map["DeclineRingRow"] = (ushort)41;
            _map["ElevatedRingRow"] = (ushort)42;
            _map["RdlBentOverRowWithBarbellDumbbell"] = (ushort)43;
            _map["RingRow"] = (ushort)44;
            _map["BarbellRow"] = (ushort)45;
            _map["BentOverRowWithBarbell"] = (ushort)46;
            _map["BentOverRowWithDumbell"] = (ushort)47;
            _map["SeatedUnderhandGripCableRow"] = (ushort)48;
            _map["TrxInvertedRow"] = (ushort)49;
            _map["WeightedInvertedRow"] = (ushort)50;
            _map["WeightedTrxInvertedRow"] = (ushort)51;
            _map["DumbbellRowWheelchair"] = (ushort)52;
            _map["Invalid"] = (ushort)65535;

            // The false flag and the null-returning parser match the other hand-built exercise
            // tables, so for this type a name becomes a number only through _map.
            return new ProfileTypeInfo(
                false,
                _val,
                _map,
                _ => null
            );
        }

        /// <summary>
        /// Short hand-built table: seven names at 0..6 and Invalid at 65535. Values are ushort even
        /// though every real number fits in a byte, matching the other exercise tables.
        /// </summary>
        private static ProfileTypeInfo CreateRunExerciseNameInfo()
        {
            var _val = new Dictionary<int, string>();
            _val[0] = "Run";
            _val[1] = "Walk";
            _val[2] = "Jog";
            // "Sprint" is 3 here but 18 in the sandbag table, because each factory keeps its own
            // pairs.
            _val[3] = "Sprint";
            _val[4] = "RunOrWalk";
            _val[5] = "SpeedWalk";
            _val[6] = "WarmUp";
            _val[65535] = "Invalid";

            // "warmup" or "WARMUP" both find 6 because of the OrdinalIgnoreCase comparer.
            var _map = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            _map["Run"] = (ushort)0;
            _map["Walk"] = (ushort)1;
            _map["Jog"] = (ushort)2;
            _map["Sprint"] = (ushort)3;
            _map["RunOrWalk"] = (ushort)4;
            _map["SpeedWalk"] = (ushort)5;
            _map["WarmUp"] = (ushort)6;
            _map["Invalid"] = (ushort)65535;

            return new ProfileTypeInfo(
                false,
                _val,
                _map,
                _ => null
            );
        }

        /// <summary>
        /// Smallest hand-built table: two names at 0 and 1, then Invalid at 65535.
        /// </summary>
        private static ProfileTypeInfo CreateRunIndoorExerciseNameInfo()
        {
            var _val = new Dictionary<int, string>();
            _val[0] = "IndoorTrackRun";
            _val[1] = "Treadmill";
            _val[65535] = "Invalid";

            var _map = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            _map["IndoorTrackRun"] = (ushort)0;
            _map["Treadmill"] = (ushort)1;
            _map["Invalid"] = (ushort)65535;

            // Same false flag and null-returning parser as the other exercise tables.
            return new ProfileTypeInfo(
                false,
                _val,
                _map,
                _ => null
            );
        }

        /// <summary>
        /// Hand-built, with twenty names at 0..19 and Invalid at 65535. Both dictionaries have to
        /// be edited together.
        /// </summary>
        private static ProfileTypeInfo CreateSandbagExerciseNameInfo()
        {
            var _val = new Dictionary<int, string>();
            _val[0] = "AroundTheWorld";
            _val[1] = "BackSquat";
            _val[2] = "BearCrawlPullThrough";
            _val[3] = "BearHugSquat";
            _val[4] = "Clean";
            _val[5] = "CleanAndPress";
            _val[6] = "Curl";
            _val[7] = "FrontCarry";
            _val[8] = "FrontSquat";
            _val[9] = "Lunge";
            _val[10] = "OverheadPress";
            _val[11] = "PlankPullThrough";
            _val[12] = "RotationalLunge";
            // 13 here, unlike the row table where "Row" is 36.
            _val[13] = "Row";
            _val[14] = "RussianTwist";
            _val[15] = "Shouldering";
            _val[16] = "Shoveling";
            _val[17] = "SideLunge";
            _val[18] = "Sprint";
            _val[19] = "ZercherSquat";
            _val[65535] = "Invalid";

            // A name missing from this map, or misspelled beyond case, has no number for this
            // type.
            var _map = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            _map["AroundTheWorld"] = (ushort)0;
            _map["BackSquat"] = (ushort)1;
            _map["BearCrawlPullThrough"] = (ushort)2;
            _map["BearHugSquat"] = (ushort)3;
            _map["Clean"] = (ushort)4;
            _map["CleanAndPress"] = (ushort)5;
            _map["Curl"] = (ushort)6;
            _map["FrontCarry"] = (ushort)7;
            _map["FrontSquat"] = (ushort)8;
            _map["Lunge"] = (ushort)9;
            _map["OverheadPress"] = (ushort)10;
            _map["PlankPullThrough"] = (ushort)11;
            _map["RotationalLunge"] = (ushort)12;
            _map["Row"] = (ushort)13;
            _map["RussianTwist"] = (ushort)14;
            _map["Shouldering"] = (ushort)15;
            _map["Shoveling"] = (ushort)16;
            _map["SideLunge"] = (ushort)17;
            _map["Sprint"] = (ushort)18;
            _map["ZercherSquat"] = (ushort)19;
            _map["Invalid"] = (ushort)65535;

            return new ProfileTypeInfo(
                false,
                _val,
                _map,
                _ => null
            );
        }

        /// <summary>
        /// Enum-backed, with two names at 0 and 1 and Invalid at 255. The boxed byte values have to
        /// be unboxed as byte by a reader.
        /// </summary>
        private static ProfileTypeInfo CreateScheduleInfo()
        {
            var _map = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            _map["Workout"] = (byte)0;
            _map["Course"] = (byte)1;
            _map["Invalid"] = (byte)255;

            // For example, "course" parses to Schedule.Course through the lambda and finds 1 in
            // _map.
            return new ProfileTypeInfo(
                true,
                ProfileTypeInfo.GetEnumNames<Schedule>(),
                _map,
                s => Enum.TryParse(s, true, out Schedule value) ? value : null
            );
        }

        /// <summary>
        /// Enum-backed with three names at 0..2, then Invalid at 255.
        /// </summary>
        private static ProfileTypeInfo CreateSegmentDeleteStatusInfo()
        {
            var _map = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            _map["DoNotDelete"] = (byte)0;
            _map["DeleteOne"] = (byte)1;
            _map["DeleteAll"] = (byte)2;
            _map["Invalid"] = (byte)255;

            // The parser fails and returns null for "Delete" alone, because TryParse needs a whole
            // member name or a number.
            return new ProfileTypeInfo(
                true,
                ProfileTypeInfo.GetEnumNames<SegmentDeleteStatus>(),
                _map,
                s => Enum.TryParse(s, true, out SegmentDeleteStatus value) ? value : null
            );
        }

        /// <summary>
        /// Enum-backed with two names, End at 0 and Fail at 1, plus Invalid at 255.
        /// </summary>
        private static ProfileTypeInfo CreateSegmentLapStatusInfo()
        {
            var _map = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            _map["End"] = (byte)0;
            _map["Fail"] = (byte)1;
            _map["Invalid"] = (byte)255;

            return new ProfileTypeInfo(
                true,
                ProfileTypeInfo.GetEnumNames<SegmentLapStatus>(),
                _map,
                s => Enum.TryParse(s, true, out SegmentLapStatus value) ? value : null
            );
        }

        /// <summary>
        /// Largest enum-backed table in this batch: fifteen names at 0..14 and Invalid at 255, so
        /// 15 through 254 have no name in _map.
        /// </summary>
        private static ProfileTypeInfo CreateSegmentLeaderboardTypeInfo()
        {
            var _map = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            _map["Overall"] = (byte)0;
            _map["PersonalBest"] = (byte)1;
            _map["Connections"] = (byte)2;
            _map["Group"] = (byte)3;
            _map["Challenger"] = (byte)4;
            _map["Kom"] = (byte)5;
            _map["Qom"] = (byte)6;
            _map["Pr"] = (byte)7;
            _map["Goal"] = (byte)8;
            _map["Carrot"] = (byte)9;
            _map["ClubLeader"] = (byte)10;
            _map["Rival"] = (byte)11;
            _map["Last"] = (byte)12;
            _map["RecentBest"] = (byte)13;
            _map["CourseRecord"] = (byte)14;
            // As in every byte-valued map here, Invalid is byte.MaxValue.
            _map["Invalid"] = (byte)255;

            // Because parsing ignores case, "personalbest" yields
            // SegmentLeaderboardType.PersonalBest. Numeric text such as "14" also parses, straight
            // to the enum value with that number.
            return new ProfileTypeInfo(
                true,
                ProfileTypeInfo.GetEnumNames<SegmentLeaderboardType>(),
                _map,
                s => Enum.TryParse(s, true, out SegmentLeaderboardType value) ? value : null
            );
        }

        /// <summary>
        /// Enum-backed with two names at 0 and 1, then Invalid at 255.
        /// </summary>
        private static ProfileTypeInfo CreateSegmentSelectionTypeInfo()
        {
            var _map = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            _map["Starred"] = (byte)0;
            _map["Suggested"] = (byte)1;
            _map["Invalid"] = (byte)255;

            return new ProfileTypeInfo(
                true,
                ProfileTypeInfo.GetEnumNames<SegmentSelectionType>(),
                _map,
                s => Enum.TryParse(s, true, out SegmentSelectionType value) ? value : null
            );
        }

        /// <summary>
        /// Enum-backed with four sensor names at 0..3, then Invalid at 255.
        /// </summary>
        private static ProfileTypeInfo CreateSensorTypeInfo()
        {
            var _map = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            _map["Accelerometer"] = (byte)0;
            _map["Gyroscope"] = (byte)1;
            _map["Compass"] = (byte)2;
            _map["Barometer"] = (byte)3;
            _map["Invalid"] = (byte)255;

            // The same case-insensitive TryParse parser as the other enum-backed factories, so
            // "gyroscope" yields SensorType.Gyroscope.
            return new ProfileTypeInfo(
                true,
                ProfileTypeInfo.GetEnumNames<SensorType>(),
                _map,
                s => Enum.TryParse(s, true, out SensorType value) ? value : null
            );
        }

        /// <summary>
        /// Enum-backed with four trigger names at 0..3, then Invalid at 255. _map must be kept in
        /// step with the SessionTrigger members by hand.
        /// </summary>
        private static ProfileTypeInfo CreateSessionTriggerInfo()
        {
            var _map = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            _map["ActivityEnd"] = (byte)0;
            _map["Manual"] = (byte)1;
            _map["AutoMultiSport"] = (byte)2;
            _map["FitnessEquipment"] = (byte)3;
            _map["Invalid"] = (byte)255;

            // "automultisport" parses to SessionTrigger.AutoMultiSport; text that matches no
            // member and is not a number makes the lambda return null.
            return new ProfileTypeInfo(
                true,
                ProfileTypeInfo.GetEnumNames<SessionTrigger>(),
                _map,
                s => Enum.TryParse(s, true, out SessionTrigger value) ? value : null
            );
        }
    }
}
