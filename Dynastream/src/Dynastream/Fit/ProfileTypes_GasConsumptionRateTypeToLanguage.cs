/*
 * Builds the lookup metadata for one run of FIT profile types, from the gas consumption rate type
 * through language, with one private factory per type that returns a freshly allocated
 * ProfileTypeInfo. There are two shapes. Enum-backed types pass true, take their names from the
 * matching C# enum, map names to boxed byte values and parse text with Enum.TryParse.
 * Exercise-name types pass false, supply an explicit int-to-name table plus a name-to-ushort
 * table, and give a parser that returns null for every input. The factories share no state and
 * need no call order, and each call builds new dictionaries.
 */
namespace Dynastream.Fit;

/// <summary>
/// Provides per-type metadata for FIT profile types.
/// </summary>
public static partial class ProfileTypes
{
    // ==================== private factories ====================

    private static ProfileTypeInfo CreateGasConsumptionRateTypeInfo()
    {
        // Maps each name to its stored value. OrdinalIgnoreCase means "rmv", "RMV" and "Rmv" all
        // find (byte)2. The values are boxed bytes, so code reading them must unbox to byte first:
        // a direct (int) cast of the object throws InvalidCastException. Invalid sits at 255,
        // byte.MaxValue, well apart from the 0 to 2 run.
        var enumValues = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
        {
            ["PressureSac"] = (byte)0,
            ["VolumeSac"] = (byte)1,
            ["Rmv"] = (byte)2,
            ["Invalid"] = (byte)255
        };

        // The true flag marks this as an enum-backed type. The parser calls Enum.TryParse with
        // ignoreCase set to true and returns the boxed enum value, or null when parsing fails.
        // Enum.TryParse also accepts numeric text, which yields the enum value with that number
        // even when no member is named for it.
        return new ProfileTypeInfo
        (
            true,
            ProfileTypeInfo.GetEnumNames<GasConsumptionRateType>(),
            enumValues,
            s => Enum.TryParse<GasConsumptionRateType>(s, true, out var v) ? (object)v : null
        );
    }

    /// <summary>
    /// Same enum-backed shape as the factory above, with two named values plus the Invalid marker.
    /// </summary>
    private static ProfileTypeInfo CreateGenderInfo()
    {
        // For example, a lookup of "MALE" matches the "Male" key and returns (byte)1. A name
        // absent from this table, such as an empty string, finds no entry.
        var enumValues = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
        {
            ["Female"] = (byte)0,
            ["Male"] = (byte)1,
            ["Invalid"] = (byte)255
        };

        // The dictionary answers only the names listed above, while the parser depends on the
        // Gender enum's own members. If one of them changes, the other has to be updated to match,
        // or the two lookups will disagree.
        return new ProfileTypeInfo
        (
            true,
            ProfileTypeInfo.GetEnumNames<Gender>(),
            enumValues,
            s => Enum.TryParse<Gender>(s, true, out var v) ? (object)v : null
        );
    }

    /// <summary>
    /// Enum-backed factory with seven consecutive values and Invalid at 255.
    /// </summary>
    private static ProfileTypeInfo CreateGoalInfo()
    {
        // The values run without gaps from 0 (Time) to 6 (ActiveMinutes). A name lookup such as
        // "activeminutes" returns (byte)6.
        var enumValues = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
        {
            ["Time"] = (byte)0,
            ["Distance"] = (byte)1,
            ["Calories"] = (byte)2,
            ["Frequency"] = (byte)3,
            ["Steps"] = (byte)4,
            ["Ascent"] = (byte)5,
            ["ActiveMinutes"] = (byte)6,
            ["Invalid"] = (byte)255
        };

        // The parser yields a Goal enum value, not a byte. Code that mixes the parser's result
        // with this dictionary's values has to convert between the enum and its byte form.
        return new ProfileTypeInfo
        (
            true,
            ProfileTypeInfo.GetEnumNames<Goal>(),
            enumValues,
            s => Enum.TryParse<Goal>(s, true, out var v) ? (object)v : null
        );
    }

    /// <summary>
    /// Enum-backed factory with six values from Off through Custom.
    /// </summary>
    private static ProfileTypeInfo CreateGoalRecurrenceInfo()
    {
        // Off is 0 and Custom is 5. Mixed-case input such as "wEeKlY" still resolves to (byte)2
        // because of the ordinal ignore-case comparer.
        var enumValues = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
        {
            ["Off"] = (byte)0,
            ["Daily"] = (byte)1,
            ["Weekly"] = (byte)2,
            ["Monthly"] = (byte)3,
            ["Yearly"] = (byte)4,
            ["Custom"] = (byte)5,
            ["Invalid"] = (byte)255
        };

        // A parse of "Monthly" returns the boxed GoalRecurrence member, while the dictionary
        // returns (byte)3 for the same text.
        return new ProfileTypeInfo
        (
            true,
            ProfileTypeInfo.GetEnumNames<GoalRecurrence>(),
            enumValues,
            s => Enum.TryParse<GoalRecurrence>(s, true, out var v) ? (object)v : null
        );
    }

    /// <summary>
    /// Enum-backed factory with three values plus Invalid.
    /// </summary>
    private static ProfileTypeInfo CreateGoalSourceInfo()
    {
        // The values are 0, 1 and 2, followed by Invalid at 255, the byte form of an unset field.
        var enumValues = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
        {
            ["Auto"] = (byte)0,
            ["Community"] = (byte)1,
            ["User"] = (byte)2,
            ["Invalid"] = (byte)255
        };

        // Parsing "user" succeeds despite the case difference, because the second argument to
        // TryParse turns on case-insensitive matching.
        return new ProfileTypeInfo
        (
            true,
            ProfileTypeInfo.GetEnumNames<GoalSource>(),
            enumValues,
            s => Enum.TryParse<GoalSource>(s, true, out var v) ? (object)v : null
        );
    }

    /// <summary>
    /// Exercise-name factory. Its two dictionaries describe the same fifty names in opposite
    /// directions and are kept in step by hand.
    /// </summary>
    private static ProfileTypeInfo CreateHipRaiseExerciseNameInfo()
    {
        // Keyed by int from 0 through 49, plus 65535 for Invalid. As a round trip,
        // "weightedhipraise" goes through nameToIndex to (ushort)12, and indexToName[12] gives
        // back "WeightedHipRaise" in its canonical casing.
        var indexToName = new Dictionary<int, string>
        {
            [0]     = "BarbellHipThrustOnFloor",
            [1]     = "BarbellHipThrustWithBench",
            [2]     = "BentKneeSwissBallReverseHipRaise",
            [3]     = "WeightedBentKneeSwissBallReverseHipRaise",
            [4]     = "BridgeWithLegExtension",
            [5]     = "WeightedBridgeWithLegExtension",
            [6]     = "ClamBridge",
            [7]     = "FrontKickTabletop",
            [8]     = "WeightedFrontKickTabletop",
            [9]     = "HipExtensionAndCross",
            [10]    = "WeightedHipExtensionAndCross",
            [11]    = "HipRaise",
            [12]    = "WeightedHipRaise",
            [13]    = "HipRaiseWithFeetOnSwissBall",
            [14]    = "WeightedHipRaiseWithFeetOnSwissBall",
            [15]    = "HipRaiseWithHeadOnBosuBall",
            [16]    = "WeightedHipRaiseWithHeadOnBosuBall",
            [17]    = "HipRaiseWithHeadOnSwissBall",
            [18]    = "WeightedHipRaiseWithHeadOnSwissBall",
            [19]    = "HipRaiseWithKneeSqueeze",
            [20]    = "WeightedHipRaiseWithKneeSqueeze",
            [21]    = "InclineRearLegExtension",
            [22]    = "WeightedInclineRearLegExtension",
            [23]    = "KettlebellSwing",
            [24]    = "MarchingHipRaise",
            [25]    = "WeightedMarchingHipRaise",
            [26]    = "MarchingHipRaiseWithFeetOnASwissBall",
            [27]    = "WeightedMarchingHipRaiseWithFeetOnASwissBall",
            [28]    = "ReverseHipRaise",
            [29]    = "WeightedReverseHipRaise",
            [30]    = "SingleLegHipRaise",
            [31]    = "WeightedSingleLegHipRaise",
            [32]    = "SingleLegHipRaiseWithFootOnBench",
            [33]    = "WeightedSingleLegHipRaiseWithFootOnBench",
            [34]    = "SingleLegHipRaiseWithFootOnBosuBall",
            [35]    = "WeightedSingleLegHipRaiseWithFootOnBosuBall",
            [36]    = "SingleLegHipRaiseWithFootOnFoamRoller",
            [37]    = "WeightedSingleLegHipRaiseWithFootOnFoamRoller",
            [38]    = "SingleLegHipRaiseWithFootOnMedicineBall",
            [39]    = "WeightedSingleLegHipRaiseWithFootOnMedicineBall",
            [40]    = "SingleLegHipRaiseWithHeadOnBosuBall",
            [41]    = "WeightedSingleLegHipRaiseWithHeadOnBosuBall",
            [42]    = "WeightedClamBridge",
            [43]    = "SingleLegSwissBallHipRaiseAndLegCurl",
            [44]    = "Clams",
            [45]    = "InnerThighCircles",
            [46]    = "InnerThighSideLift",
            [47]    = "LegCircles",
            [48]    = "LegLift",
            [49]    = "LegLiftInExternalRotation",
            [65535] = "Invalid"
        };

        // This reverse table stores ushort values, not int, while the forward table's keys are
        // int. A value taken from here must be converted to int before it is used as a key in
        // indexToName. Adding a name means adding it to both tables with the same number.
        var nameToIndex = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
        {
            ["BarbellHipThrustOnFloor"] = (ushort)0,
            ["BarbellHipThrustWithBench"] = (ushort)1,
            ["BentKneeSwissBallReverseHipRaise"] = (ushort)2,
            ["WeightedBentKneeSwissBallReverseHipRaise"] = (ushort)3,
            ["BridgeWithLegExtension"] = (ushort)4,
            ["WeightedBridgeWithLegExtension"] = (ushort)5,
            ["ClamBridge"] = (ushort)6,
            ["FrontKickTabletop"] = (ushort)7,
            ["WeightedFrontKickTabletop"] = (ushort)8,
            ["HipExtensionAndCross"] = (ushort)9,
            ["WeightedHipExtensionAndCross"] = (ushort)10,
            ["HipRaise"] = (ushort)11,
            ["WeightedHipRaise"] = (ushort)12,
            ["HipRaiseWithFeetOnSwissBall"] = (ushort)13,
            ["WeightedHipRaiseWithFeetOnSwissBall"] = (ushort)14,
            ["HipRaiseWithHeadOnBosuBall"] = (ushort)15,
            ["WeightedHipRaiseWithHeadOnBosuBall"] = (ushort)16,
            ["HipRaiseWithHeadOnSwissBall"] = (ushort)17,
            ["WeightedHipRaiseWithHeadOnSwissBall"] = (ushort)18,
            ["HipRaiseWithKneeSqueeze"] = (ushort)19,
            ["WeightedHipRaiseWithKneeSqueeze"] = (ushort)20,
            ["InclineRearLegExtension"] = (ushort)21,
            ["WeightedInclineRearLegExtension"] = (ushort)22,
            ["KettlebellSwing"] = (ushort)23,
            ["MarchingHipRaise"] = (ushort)24,
            ["WeightedMarchingHipRaise"] = (ushort)25,
            ["MarchingHipRaiseWithFeetOnASwissBall"] = (ushort)26,
            ["WeightedMarchingHipRaiseWithFeetOnASwissBall"] = (ushort)27,
            ["ReverseHipRaise"] = (ushort)28,
            ["WeightedReverseHipRaise"] = (ushort)29,
            ["SingleLegHipRaise"] = (ushort)30,
            ["WeightedSingleLegHipRaise"] = (ushort)31,
            ["SingleLegHipRaiseWithFootOnBench"] = (ushort)32,
            ["WeightedSingleLegHipRaiseWithFootOnBench"] = (ushort)33,
            ["SingleLegHipRaiseWithFootOnBosuBall"] = (ushort)34,
            ["WeightedSingleLegHipRaiseWithFootOnBosuBall"] = (ushort)35,
            ["SingleLegHipRaiseWithFootOnFoamRoller"] = (ushort)36,
            ["WeightedSingleLegHipRaiseWithFootOnFoamRoller"] = (ushort)37,
            ["SingleLegHipRaiseWithFootOnMedicineBall"] = (ushort)38,
            ["WeightedSingleLegHipRaiseWithFootOnMedicineBall"] = (ushort)39,
            ["SingleLegHipRaiseWithHeadOnBosuBall"] = (ushort)40,
            ["WeightedSingleLegHipRaiseWithHeadOnBosuBall"] = (ushort)41,
            ["WeightedClamBridge"] = (ushort)42,
            ["SingleLegSwissBallHipRaiseAndLegCurl"] = (ushort)43,
            ["Clams"] = (ushort)44,
            ["InnerThighCircles"] = (ushort)45,
            ["InnerThighSideLift"] = (ushort)46,
            ["LegCircles"] = (ushort)47,
            ["LegLift"] = (ushort)48,
            ["LegLiftInExternalRotation"] = (ushort)49,
            ["Invalid"] = (ushort)65535
        };

        // The false flag marks a type with no backing enum. The parser ignores its input and
        // returns null, so text resolves only through nameToIndex. The explicit (object?) cast
        // behaves the same as the bare null in the other exercise factories.
        return new ProfileTypeInfo(false, indexToName, nameToIndex, _ => (object?)null);
    }

    /// <summary>
    /// Exercise-name factory for thirty-five names, numbered 0 through 34, plus Invalid.
    /// </summary>
    private static ProfileTypeInfo CreateHipStabilityExerciseNameInfo()
    {
        // The numbers are consecutive from 0, and Invalid sits at 65535, ushort.MaxValue, which
        // keeps it clear of the real entries.
        var indexToName = new Dictionary<int, string>
        {
            [0]     = "BandSideLyingLegRaise",
            [1]     = "DeadBug",
            [2]     = "WeightedDeadBug",
            [3]     = "ExternalHipRaise",
            [4]     = "WeightedExternalHipRaise",
            [5]     = "FireHydrantKicks",
            [6]     = "WeightedFireHydrantKicks",
            [7]     = "HipCircles",
            [8]     = "WeightedHipCircles",
            [9]     = "InnerThighLift",
            [10]    = "WeightedInnerThighLift",
            [11]    = "LateralWalksWithBandAtAnkles",
            [12]    = "PretzelSideKick",
            [13]    = "WeightedPretzelSideKick",
            [14]    = "ProneHipInternalRotation",
            [15]    = "WeightedProneHipInternalRotation",
            [16]    = "Quadruped",
            [17]    = "QuadrupedHipExtension",
            [18]    = "WeightedQuadrupedHipExtension",
            [19]    = "QuadrupedWithLegLift",
            [20]    = "WeightedQuadrupedWithLegLift",
            [21]    = "SideLyingLegRaise",
            [22]    = "WeightedSideLyingLegRaise",
            [23]    = "SlidingHipAdduction",
            [24]    = "WeightedSlidingHipAdduction",
            [25]    = "StandingAdduction",
            [26]    = "WeightedStandingAdduction",
            [27]    = "StandingCableHipAbduction",
            [28]    = "StandingHipAbduction",
            [29]    = "WeightedStandingHipAbduction",
            [30]    = "StandingRearLegRaise",
            [31]    = "WeightedStandingRearLegRaise",
            [32]    = "SupineHipInternalRotation",
            [33]    = "WeightedSupineHipInternalRotation",
            [34]    = "LyingAbductionStretch",
            [65535] = "Invalid"
        };

        // Mirrors the table above entry for entry. For example, "DeadBug" maps to (ushort)1, and
        // indexToName[1] is "DeadBug".
        var nameToIndex = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
        {
            ["BandSideLyingLegRaise"] = (ushort)0,
            ["DeadBug"] = (ushort)1,
            ["WeightedDeadBug"] = (ushort)2,
            ["ExternalHipRaise"] = (ushort)3,
            ["WeightedExternalHipRaise"] = (ushort)4,
            ["FireHydrantKicks"] = (ushort)5,
            ["WeightedFireHydrantKicks"] = (ushort)6,
            ["HipCircles"] = (ushort)7,
            ["WeightedHipCircles"] = (ushort)8,
            ["InnerThighLift"] = (ushort)9,
            ["WeightedInnerThighLift"] = (ushort)10,
            ["LateralWalksWithBandAtAnkles"] = (ushort)11,
            ["PretzelSideKick"] = (ushort)12,
            ["WeightedPretzelSideKick"] = (ushort)13,
            ["ProneHipInternalRotation"] = (ushort)14,
            ["WeightedProneHipInternalRotation"] = (ushort)15,
            ["Quadruped"] = (ushort)16,
            ["QuadrupedHipExtension"] = (ushort)17,
            ["WeightedQuadrupedHipExtension"] = (ushort)18,
            ["QuadrupedWithLegLift"] = (ushort)19,
            ["WeightedQuadrupedWithLegLift"] = (ushort)20,
            ["SideLyingLegRaise"] = (ushort)21,
            ["WeightedSideLyingLegRaise"] = (ushort)22,
            ["SlidingHipAdduction"] = (ushort)23,
            ["WeightedSlidingHipAdduction"] = (ushort)24,
            ["StandingAdduction"] = (ushort)25,
            ["WeightedStandingAdduction"] = (ushort)26,
            ["StandingCableHipAbduction"] = (ushort)27,
            ["StandingHipAbduction"] = (ushort)28,
            ["WeightedStandingHipAbduction"] = (ushort)29,
            ["StandingRearLegRaise"] = (ushort)30,
            ["WeightedStandingRearLegRaise"] = (ushort)31,
            ["SupineHipInternalRotation"] = (ushort)32,
            ["WeightedSupineHipInternalRotation"] = (ushort)33,
            ["LyingAbductionStretch"] = (ushort)34,
            ["Invalid"] = (ushort)65535
        };

        // Has the same always-null parser as the other exercise factories, so any name missing
        // from nameToIndex has no other way to resolve.
        return new ProfileTypeInfo(false, indexToName, nameToIndex, _ => null);
    }

    /// <summary>
    /// Small exercise-name factory with four names and the Invalid marker.
    /// </summary>
    private static ProfileTypeInfo CreateHipSwingExerciseNameInfo()
    {
        // Indices 0 to 3 are real names. A number such as 4 has no entry, so a lookup for it finds
        // nothing.
        var indexToName = new Dictionary<int, string>
        {
            [0]     = "SingleArmKettlebellSwing",
            [1]     = "SingleArmDumbbellSwing",
            [2]     = "StepOutSwing",
            [3]     = "OneArmSwing",
            [65535] = "Invalid"
        };

        // Looking up "OneArmSwing" in any casing gives (ushort)3.
        var nameToIndex = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
        {
            ["SingleArmKettlebellSwing"] = (ushort)0,
            ["SingleArmDumbbellSwing"] = (ushort)1,
            ["StepOutSwing"] = (ushort)2,
            ["OneArmSwing"] = (ushort)3,
            ["Invalid"] = (ushort)65535
        };

        // Uses the non-enum form: the false flag, explicit tables and a parser that returns null.
        return new ProfileTypeInfo(false, indexToName, nameToIndex, _ => null);
    }

    /// <summary>
    /// Enum-backed factory with two values plus Invalid.
    /// </summary>
    private static ProfileTypeInfo CreateHrTypeInfo()
    {
        // Normal is 0, Irregular is 1 and Invalid is 255. Every other byte value has no name here.
        var enumValues = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
        {
            ["Normal"] = (byte)0,
            ["Irregular"] = (byte)1,
            ["Invalid"] = (byte)255
        };

        // The parser returns a boxed HrType for names in any case, and for numeric text, and
        // returns null otherwise.
        return new ProfileTypeInfo
        (
            true,
            ProfileTypeInfo.GetEnumNames<HrType>(),
            enumValues,
            s => Enum.TryParse<HrType>(s, true, out var v) ? (object)v : null
        );
    }

    /// <summary>
    /// Enum-backed factory with four calculation modes plus Invalid.
    /// </summary>
    private static ProfileTypeInfo CreateHrZoneCalcInfo()
    {
        // Custom takes 0 and the three percentage modes take 1 to 3. Lookups match names exactly
        // apart from case, so text like "Percent Max Hr" with spaces finds no entry.
        var enumValues = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
        {
            ["Custom"] = (byte)0,
            ["PercentMaxHr"] = (byte)1,
            ["PercentHrr"] = (byte)2,
            ["PercentLthr"] = (byte)3,
            ["Invalid"] = (byte)255
        };

        // The TryParse-based parser follows the HrZoneCalc enum's members, independently of the
        // dictionary above.
        return new ProfileTypeInfo
        (
            true,
            ProfileTypeInfo.GetEnumNames<HrZoneCalc>(),
            enumValues,
            s => Enum.TryParse<HrZoneCalc>(s, true, out var v) ? (object)v : null
        );
    }

    /// <summary>
    /// Enum-backed factory with five values starting at None.
    /// </summary>
    private static ProfileTypeInfo CreateHrvStatusInfo()
    {
        // None is 0 and Balanced is 4. For example, "unbalanced" resolves to (byte)3.
        var enumValues = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
        {
            ["None"] = (byte)0,
            ["Poor"] = (byte)1,
            ["Low"] = (byte)2,
            ["Unbalanced"] = (byte)3,
            ["Balanced"] = (byte)4,
            ["Invalid"] = (byte)255
        };

        // Same construction as the other enum-backed factories. Only the enum type argument and
        // the table differ.
        return new ProfileTypeInfo
        (
            true,
            ProfileTypeInfo.GetEnumNames<HrvStatus>(),
            enumValues,
            s => Enum.TryParse<HrvStatus>(s, true, out var v) ? (object)v : null
        );
    }

    /// <summary>
    /// Exercise-name factory with forty names numbered 0 to 39, plus Invalid.
    /// </summary>
    private static ProfileTypeInfo CreateHyperextensionExerciseNameInfo()
    {
        // Most entries come in pairs, a plain name followed by its Weighted form one number
        // higher. The pattern breaks from 14 to 18 and again at 37 to 39, so no number can be
        // derived from a name; each one must be read from the table.
        var indexToName = new Dictionary<int, string>
        {
            [0]     = "BackExtensionWithOppositeArmAndLegReach",
            [1]     = "WeightedBackExtensionWithOppositeArmAndLegReach",
            [2]     = "BaseRotations",
            [3]     = "WeightedBaseRotations",
            [4]     = "BentKneeReverseHyperextension",
            [5]     = "WeightedBentKneeReverseHyperextension",
            [6]     = "HollowHoldAndRoll",
            [7]     = "WeightedHollowHoldAndRoll",
            [8]     = "Kicks",
            [9]     = "WeightedKicks",
            [10]    = "KneeRaises",
            [11]    = "WeightedKneeRaises",
            [12]    = "KneelingSuperman",
            [13]    = "WeightedKneelingSuperman",
            [14]    = "LatPullDownWithRow",
            [15]    = "MedicineBallDeadliftToReach",
            [16]    = "OneArmOneLegRow",
            [17]    = "OneArmRowWithBand",
            [18]    = "OverheadLungeWithMedicineBall",
            [19]    = "PlankKneeTucks",
            [20]    = "WeightedPlankKneeTucks",
            [21]    = "SideStep",
            [22]    = "WeightedSideStep",
            [23]    = "SingleLegBackExtension",
            [24]    = "WeightedSingleLegBackExtension",
            [25]    = "SpineExtension",
            [26]    = "WeightedSpineExtension",
            [27]    = "StaticBackExtension",
            [28]    = "WeightedStaticBackExtension",
            [29]    = "SupermanFromFloor",
            [30]    = "WeightedSupermanFromFloor",
            [31]    = "SwissBallBackExtension",
            [32]    = "WeightedSwissBallBackExtension",
            [33]    = "SwissBallHyperextension",
            [34]    = "WeightedSwissBallHyperextension",
            [35]    = "SwissBallOppositeArmAndLegLift",
            [36]    = "WeightedSwissBallOppositeArmAndLegLift",
            [37]    = "SupermanOnSwissBall",
            [38]    = "Cobra",
            [39]    = "SupineFloorBarre",
            [65535] = "Invalid"
        };

        // Must stay identical to the forward table in reverse. For example, "Cobra" maps to
        // (ushort)38 here, and indexToName[38] must be "Cobra".
        var nameToIndex = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
        {
            ["BackExtensionWithOppositeArmAndLegReach"] = (ushort)0,
            ["WeightedBackExtensionWithOppositeArmAndLegReach"] = (ushort)1,
            ["BaseRotations"] = (ushort)2,
            ["WeightedBaseRotations"] = (ushort)3,
            ["BentKneeReverseHyperextension"] = (ushort)4,
            ["WeightedBentKneeReverseHyperextension"] = (ushort)5,
            ["HollowHoldAndRoll"] = (ushort)6,
            ["WeightedHollowHoldAndRoll"] = (ushort)7,
            ["Kicks"] = (ushort)8,
            ["WeightedKicks"] = (ushort)9,
            ["KneeRaises"] = (ushort)10,
            ["WeightedKneeRaises"] = (ushort)11,
            ["KneelingSuperman"] = (ushort)12,
            ["WeightedKneelingSuperman"] = (ushort)13,
            ["LatPullDownWithRow"] = (ushort)14,
            ["MedicineBallDeadliftToReach"] = (ushort)15,
            ["OneArmOneLegRow"] = (ushort)16,
            ["OneArmRowWithBand"] = (ushort)17,
            ["OverheadLungeWithMedicineBall"] = (ushort)18,
            ["PlankKneeTucks"] = (ushort)19,
            ["WeightedPlankKneeTucks"] = (ushort)20,
            ["SideStep"] = (ushort)21,
            ["WeightedSideStep"] = (ushort)22,
            ["SingleLegBackExtension"] = (ushort)23,
            ["WeightedSingleLegBackExtension"] = (ushort)24,
            ["SpineExtension"] = (ushort)25,
            ["WeightedSpineExtension"] = (ushort)26,
            ["StaticBackExtension"] = (ushort)27,
            ["WeightedStaticBackExtension"] = (ushort)28,
            ["SupermanFromFloor"] = (ushort)29,
            ["WeightedSupermanFromFloor"] = (ushort)30,
            ["SwissBallBackExtension"] = (ushort)31,
            ["WeightedSwissBallBackExtension"] = (ushort)32,
            ["SwissBallHyperextension"] = (ushort)33,
            ["WeightedSwissBallHyperextension"] = (ushort)34,
            ["SwissBallOppositeArmAndLegLift"] = (ushort)35,
            ["WeightedSwissBallOppositeArmAndLegLift"] = (ushort)36,
            ["SupermanOnSwissBall"] = (ushort)37,
            ["Cobra"] = (ushort)38,
            ["SupineFloorBarre"] = (ushort)39,
            ["Invalid"] = (ushort)65535
        };

        // Uses the same null parser, so only exact names in any case resolve.
        return new ProfileTypeInfo(false, indexToName, nameToIndex, _ => null);
    }

    /// <summary>
    /// Exercise-name factory whose numbers are not consecutive.
    /// </summary>
    private static ProfileTypeInfo CreateIndoorBikeExerciseNameInfo()
    {
        // Index 2 has no entry, so the numbers are 0, 1 and 3 plus 65535. A lookup for 2 fails,
        // and code must not treat a name's position in the table as its number.
        var indexToName = new Dictionary<int, string>
        {
            [0]     = "AirBike",
            [1]     = "AssaultBike",
            [3]     = "StationaryBike",
            [65535] = "Invalid"
        };

        // Carries the same gap, with StationaryBike mapped to (ushort)3, not 2.
        var nameToIndex = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
        {
            ["AirBike"] = (ushort)0,
            ["AssaultBike"] = (ushort)1,
            ["StationaryBike"] = (ushort)3,
            ["Invalid"] = (ushort)65535
        };

        // Non-enum form: the false flag, the two tables and a parser that always returns null.
        return new ProfileTypeInfo(false, indexToName, nameToIndex, _ => null);
    }

    /// <summary>
    /// Exercise-name factory with one real name plus Invalid.
    /// </summary>
    private static ProfileTypeInfo CreateIndoorRowExerciseNameInfo()
    {
        // Only 0 and 65535 are present. Every other number misses.
        var indexToName = new Dictionary<int, string>
        {
            [0]     = "RowingMachine",
            [65535] = "Invalid"
        };

        // Mirrors the single entry: "RowingMachine" gives (ushort)0.
        var nameToIndex = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
        {
            ["RowingMachine"] = (ushort)0,
            ["Invalid"] = (ushort)65535
        };

        // Even with one entry it keeps the same four-argument shape as the other exercise
        // factories.
        return new ProfileTypeInfo(false, indexToName, nameToIndex, _ => null);
    }

    /// <summary>
    /// Enum-backed factory with seven values from Active through Other.
    /// </summary>
    private static ProfileTypeInfo CreateIntensityInfo()
    {
        // Values 0 to 6 are consecutive and Invalid is 255. For example, "cooldown" resolves to
        // (byte)3.
        var enumValues = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
        {
            ["Active"] = (byte)0,
            ["Rest"] = (byte)1,
            ["Warmup"] = (byte)2,
            ["Cooldown"] = (byte)3,
            ["Recovery"] = (byte)4,
            ["Interval"] = (byte)5,
            ["Other"] = (byte)6,
            ["Invalid"] = (byte)255
        };

        // Parsing "Interval" gives the boxed Intensity member. Failed input gives null, not an
        // exception.
        return new ProfileTypeInfo
        (
            true,
            ProfileTypeInfo.GetEnumNames<Intensity>(),
            enumValues,
            s => Enum.TryParse<Intensity>(s, true, out var v) ? (object)v : null
        );
    }

    /// <summary>
    /// Exercise-name factory with two names plus Invalid.
    /// </summary>
    private static ProfileTypeInfo CreateLadderExerciseNameInfo()
    {
        // Agility is 0 and Speed is 1. Any number other than these and 65535 has no name.
        var indexToName = new Dictionary<int, string>
        {
            [0]     = "Agility",
            [1]     = "Speed",
            [65535] = "Invalid"
        };

        // Reverse table with ushort values matching the two forward entries.
        var nameToIndex = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
        {
            ["Agility"] = (ushort)0,
            ["Speed"] = (ushort)1,
            ["Invalid"] = (ushort)65535
        };

        // Same null parser, so resolving a name depends only on nameToIndex.
        return new ProfileTypeInfo(false, indexToName, nameToIndex, _ => null);
    }

    /// <summary>
    /// Enum-backed factory for the largest byte table in this group.
    /// </summary>
    private static ProfileTypeInfo CreateLanguageInfo()
    {
        // The names run consecutively from English at 0 to Mongolian at 37. Then Custom jumps to
        // 254, leaving 38 through 253 unnamed, and Invalid stays at 255. A name lookup such as
        // "brazilianportuguese" returns (byte)32.
        var enumValues = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
        {
            ["English"] = (byte)0,
            ["French"] = (byte)1,
            ["Italian"] = (byte)2,
            ["German"] = (byte)3,
            ["Spanish"] = (byte)4,
            ["Croatian"] = (byte)5,
            ["Czech"] = (byte)6,
            ["Danish"] = (byte)7,
            ["Dutch"] = (byte)8,
            ["Finnish"] = (byte)9,
            ["Greek"] = (byte)10,
            ["Hungarian"] = (byte)11,
            ["Norwegian"] = (byte)12,
            ["Polish"] = (byte)13,
            ["Portuguese"] = (byte)14,
            ["Slovakian"] = (byte)15,
            ["Slovenian"] = (byte)16,
            ["Swedish"] = (byte)17,
            ["Russian"] = (byte)18,
            ["Turkish"] = (byte)19,
            ["Latvian"] = (byte)20,
            ["Ukrainian"] = (byte)21,
            ["Arabic"] = (byte)22,
            ["Farsi"] = (byte)23,
            ["Bulgarian"] = (byte)24,
            ["Romanian"] = (byte)25,
            ["Chinese"] = (byte)26,
            ["Japanese"] = (byte)27,
            ["Korean"] = (byte)28,
            ["Taiwanese"] = (byte)29,
            ["Thai"] = (byte)30,
            ["Hebrew"] = (byte)31,
            ["BrazilianPortuguese"] = (byte)32,
            ["Indonesian"] = (byte)33,
            ["Malaysian"] = (byte)34,
            ["Vietnamese"] = (byte)35,
            ["Burmese"] = (byte)36,
            ["Mongolian"] = (byte)37,
            ["Custom"] = (byte)254,
            ["Invalid"] = (byte)255
        };

        // The parser covers the Language enum's members, so "custom" parses whenever the enum
        // defines Custom. Unknown text returns null.
        return new ProfileTypeInfo
        (
            true,
            ProfileTypeInfo.GetEnumNames<Language>(),
            enumValues,
            s => Enum.TryParse<Language>(s, true, out var v) ? (object)v : null
        );
    }
}
