/*
 * Builds the tables that translate between numeric profile values and their names for a run of
 * profile types, each factory returning a new ProfileTypeInfo. Types without an enum behind them
 * (the six sport-bit sets, the two exercise-name lists and the screen-layout set) pass false, a
 * hand-written int-to-name dictionary and a parser that returns null for any string. Enum-backed
 * types (sport event, stroke type and sub-sport) pass true, take value names from the enum through
 * GetEnumNames and parse with Enum.TryParse. Every factory builds a case-insensitive name-to-value
 * dictionary whose values are boxed in the field's width: byte, ushort or uint. The factories
 * share no state and can run in any order.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;

namespace Dynastream.Fit;

public static partial class ProfileTypes
{
    /// <summary>
    /// Each of the eight named values in sport-bits set 1 owns one bit of a byte, from 1 up to 128,
    /// so one stored byte can carry several sports at once; for example Tennis plus Walking is 1 |
    /// 8 = 9. Zero, with no bit set, is the Invalid name rather than a sport.
    /// </summary>
    private static ProfileTypeInfo CreateSportBits1Info()
    {
        // Keys are single-bit values plus zero, so a plain lookup matches only a byte with exactly
        // one bit set or none; the combined value 9 from the example above finds no key here,
        // while its separate bits 1 and 8 are both present.
        var valueToName = new Dictionary<int, string>
        {
            [1] = "Tennis",
            [2] = "AmericanFootball",
            [4] = "Training",
            [8] = "Walking",
            [16] = "CrossCountrySkiing",
            [32] = "AlpineSkiing",
            [64] = "Snowboarding",
            [128] = "Rowing",
            [0] = "Invalid",
        };
        // Values are boxed as byte to match the one-byte width of the flag set; code that unboxes
        // one of them must use byte, since C# unboxing to int or any other type throws
        // InvalidCastException. The OrdinalIgnoreCase comparer lets "rowing", "ROWING" and
        // "Rowing" all yield 128, so names must stay unique regardless of case.
        var nameToValue = new Dictionary<string, object?>(StringComparer.OrdinalIgnoreCase)
        {
            ["Tennis"] = (byte)1,
            ["AmericanFootball"] = (byte)2,
            ["Training"] = (byte)4,
            ["Walking"] = (byte)8,
            ["CrossCountrySkiing"] = (byte)16,
            ["AlpineSkiing"] = (byte)32,
            ["Snowboarding"] = (byte)64,
            ["Rowing"] = (byte)128,
            ["Invalid"] = (byte)0,
        };
        // The first argument is false here, as in every factory in this class that has no enum
        // behind it. The parser delegate ignores its string and returns null for all input, so no
        // string reaches a value through it; name-to-value translation for this set comes only
        // from the dictionary.
        return new ProfileTypeInfo(
            false,
            valueToName,
            nameToValue, _ => null);
    }

    /// <summary>
    /// Sport-bits set 2 follows the same one-bit-per-sport layout as set 1 with the next eight
    /// sports, again reserving zero for Invalid; a byte of 6 here stands for Hiking (2) together
    /// with Multisport (4).
    /// </summary>
    private static ProfileTypeInfo CreateSportBits2Info()
    {
        // The two tables in each of these methods must give the same name for each bit; adding a
        // sport means adding it to both with the same value, or the name-to-value and
        // value-to-name lookups disagree.
        var valueToName = new Dictionary<int, string>
        {
            [1] = "Mountaineering",
            [2] = "Hiking",
            [4] = "Multisport",
            [8] = "Paddling",
            [16] = "Flying",
            [32] = "EBiking",
            [64] = "Motorcycling",
            [128] = "Boating",
            [0] = "Invalid",
        };
        var nameToValue = new Dictionary<string, object?>(StringComparer.OrdinalIgnoreCase)
        {
            ["Mountaineering"] = (byte)1,
            ["Hiking"] = (byte)2,
            ["Multisport"] = (byte)4,
            ["Paddling"] = (byte)8,
            ["Flying"] = (byte)16,
            ["EBiking"] = (byte)32,
            ["Motorcycling"] = (byte)64,
            ["Boating"] = (byte)128,
            ["Invalid"] = (byte)0,
        };
        return new ProfileTypeInfo(
            false,
            valueToName,
            nameToValue, _ => null);
    }

    /// <summary>
    /// Set 3 repeats the pattern: each of its eight sports takes one bit of the byte, so 128 alone
    /// means RockClimbing and 130 means RockClimbing with Golf (128 + 2).
    /// </summary>
    private static ProfileTypeInfo CreateSportBits3Info()
    {
        var valueToName = new Dictionary<int, string>
        {
            [1] = "Driving",
            [2] = "Golf",
            [4] = "HangGliding",
            [8] = "HorsebackRiding",
            [16] = "Hunting",
            [32] = "Fishing",
            [64] = "InlineSkating",
            [128] = "RockClimbing",
            [0] = "Invalid",
        };
        var nameToValue = new Dictionary<string, object?>(StringComparer.OrdinalIgnoreCase)
        {
            ["Driving"] = (byte)1,
            ["Golf"] = (byte)2,
            ["HangGliding"] = (byte)4,
            ["HorsebackRiding"] = (byte)8,
            ["Hunting"] = (byte)16,
            ["Fishing"] = (byte)32,
            ["InlineSkating"] = (byte)64,
            ["RockClimbing"] = (byte)128,
            ["Invalid"] = (byte)0,
        };
        return new ProfileTypeInfo(
            false,
            valueToName,
            nameToValue, _ => null);
    }

    /// <summary>
    /// Set 4 again maps one sport to each of the eight bits, with zero kept as Invalid; all eight
    /// bits are in use, so no further sport fits in this byte.
    /// </summary>
    private static ProfileTypeInfo CreateSportBits4Info()
    {
        var valueToName = new Dictionary<int, string>
        {
            [1] = "Sailing",
            [2] = "IceSkating",
            [4] = "SkyDiving",
            [8] = "Snowshoeing",
            [16] = "Snowmobiling",
            [32] = "StandUpPaddleboarding",
            [64] = "Surfing",
            [128] = "Wakeboarding",
            [0] = "Invalid",
        };
        var nameToValue = new Dictionary<string, object?>(StringComparer.OrdinalIgnoreCase)
        {
            ["Sailing"] = (byte)1,
            ["IceSkating"] = (byte)2,
            ["SkyDiving"] = (byte)4,
            ["Snowshoeing"] = (byte)8,
            ["Snowmobiling"] = (byte)16,
            ["StandUpPaddleboarding"] = (byte)32,
            ["Surfing"] = (byte)64,
            ["Wakeboarding"] = (byte)128,
            ["Invalid"] = (byte)0,
        };
        return new ProfileTypeInfo(
            false,
            valueToName,
            nameToValue, _ => null);
    }

    /// <summary>
    /// Set 5 also fills all eight bits. A value such as 255 sets every bit and so names all eight
    /// sports together; it is not an invalid marker, because this set marks invalid with zero.
    /// </summary>
    private static ProfileTypeInfo CreateSportBits5Info()
    {
        var valueToName = new Dictionary<int, string>
        {
            [1] = "WaterSkiing",
            [2] = "Kayaking",
            [4] = "Rafting",
            [8] = "Windsurfing",
            [16] = "Kitesurfing",
            [32] = "Tactical",
            [64] = "Jumpmaster",
            [128] = "Boxing",
            [0] = "Invalid",
        };
        var nameToValue = new Dictionary<string, object?>(StringComparer.OrdinalIgnoreCase)
        {
            ["WaterSkiing"] = (byte)1,
            ["Kayaking"] = (byte)2,
            ["Rafting"] = (byte)4,
            ["Windsurfing"] = (byte)8,
            ["Kitesurfing"] = (byte)16,
            ["Tactical"] = (byte)32,
            ["Jumpmaster"] = (byte)64,
            ["Boxing"] = (byte)128,
            ["Invalid"] = (byte)0,
        };
        return new ProfileTypeInfo(
            false,
            valueToName,
            nameToValue, _ => null);
    }

    /// <summary>
    /// Set 6 uses only the lowest bit; the upper seven bits have no name in either table, so a byte
    /// such as 2 finds no entry here.
    /// </summary>
    private static ProfileTypeInfo CreateSportBits6Info()
    {
        var valueToName = new Dictionary<int, string>
        {
            [1] = "FloorClimbing",
            [0] = "Invalid",
        };
        var nameToValue = new Dictionary<string, object?>(StringComparer.OrdinalIgnoreCase)
        {
            ["FloorClimbing"] = (byte)1,
            ["Invalid"] = (byte)0,
        };
        return new ProfileTypeInfo(
            false,
            valueToName,
            nameToValue, _ => null);
    }

    /// <summary>
    /// Sport events are plain sequential values rather than bit flags, so each byte names exactly
    /// one event, and the SportEvent enum supplies the value-to-name side.
    /// </summary>
    private static ProfileTypeInfo CreateSportEventInfo()
    {
        // Unlike the flag sets, Invalid sits at 255 here because zero is a real value
        // (Uncategorized); the entries from 0 to 8 are contiguous. These names and numbers need to
        // agree with the SportEvent enum, since the other two arguments of the result are built
        // from that enum.
        var nameToValue = new Dictionary<string, object?>(StringComparer.OrdinalIgnoreCase)
        {
            ["Uncategorized"] = (byte)0,
            ["Geocaching"] = (byte)1,
            ["Fitness"] = (byte)2,
            ["Recreation"] = (byte)3,
            ["Race"] = (byte)4,
            ["SpecialEvent"] = (byte)5,
            ["Training"] = (byte)6,
            ["Transportation"] = (byte)7,
            ["Touring"] = (byte)8,
            ["Invalid"] = (byte)255,
        };
        // True marks the enum-backed shape. The parser uses Enum.TryParse with ignoreCase, which
        // accepts a member name in any case and also a numeric string, so "race" and "4" both give
        // SportEvent value 4; for a string it cannot parse it returns null instead of throwing.
        // The (object?) cast boxes the enum value itself, not the byte held in nameToValue.
        return new ProfileTypeInfo(
            true,
            ProfileTypeInfo.GetEnumNames<SportEvent>(),
            nameToValue,
            static s => Enum.TryParse<SportEvent>(s, ignoreCase: true, out var v) ? (object?)v : null);
    }

    /// <summary>
    /// Squat exercise names are sequential identifiers held in two bytes, so both tables use
    /// ushort-width numbers and reserve 65535, the largest ushort, for Invalid. The numbering has
    /// gaps: 96 and 99 have no name in either table.
    /// </summary>
    private static ProfileTypeInfo CreateSquatExerciseNameInfo()
    {
        // Keys here are plain ints, so a ushort value widens implicitly before lookup; 65535 stays
        // 65535 under that widening and finds Invalid.
        var valueToName = new Dictionary<int, string>
        {
            [0] = "LegPress",
            [1] = "BackSquatWithBodyBar",
            [2] = "BackSquats",
            [3] = "WeightedBackSquats",
            [4] = "BalancingSquat",
            [5] = "WeightedBalancingSquat",
            [6] = "BarbellBackSquat",
            [7] = "BarbellBoxSquat",
            [8] = "BarbellFrontSquat",
            [9] = "BarbellHackSquat",
            [10] = "BarbellHangSquatSnatch",
            [11] = "BarbellLateralStepUp",
            [12] = "BarbellQuarterSquat",
            [13] = "BarbellSiffSquat",
            [14] = "BarbellSquatSnatch",
            [15] = "BarbellSquatWithHeelsRaised",
            [16] = "BarbellStepover",
            [17] = "BarbellStepUp",
            [18] = "BenchSquatWithRotationalChop",
            [19] = "WeightedBenchSquatWithRotationalChop",
            [20] = "BodyWeightWallSquat",
            [21] = "WeightedWallSquat",
            [22] = "BoxStepSquat",
            [23] = "WeightedBoxStepSquat",
            [24] = "BracedSquat",
            [25] = "CrossedArmBarbellFrontSquat",
            [26] = "CrossoverDumbbellStepUp",
            [27] = "DumbbellFrontSquat",
            [28] = "DumbbellSplitSquat",
            [29] = "DumbbellSquat",
            [30] = "DumbbellSquatClean",
            [31] = "DumbbellStepover",
            [32] = "DumbbellStepUp",
            [33] = "ElevatedSingleLegSquat",
            [34] = "WeightedElevatedSingleLegSquat",
            [35] = "FigureFourSquats",
            [36] = "WeightedFigureFourSquats",
            [37] = "GobletSquat",
            [38] = "KettlebellSquat",
            [39] = "KettlebellSwingOverhead",
            [40] = "KettlebellSwingWithFlipToSquat",
            [41] = "LateralDumbbellStepUp",
            [42] = "OneLeggedSquat",
            [43] = "OverheadDumbbellSquat",
            [44] = "OverheadSquat",
            [45] = "PartialSingleLegSquat",
            [46] = "WeightedPartialSingleLegSquat",
            [47] = "PistolSquat",
            [48] = "WeightedPistolSquat",
            [49] = "PlieSlides",
            [50] = "WeightedPlieSlides",
            [51] = "PlieSquat",
            [52] = "WeightedPlieSquat",
            [53] = "PrisonerSquat",
            [54] = "WeightedPrisonerSquat",
            [55] = "SingleLegBenchGetUp",
            [56] = "WeightedSingleLegBenchGetUp",
            [57] = "SingleLegBenchSquat",
            [58] = "WeightedSingleLegBenchSquat",
            [59] = "SingleLegSquatOnSwissBall",
            [60] = "WeightedSingleLegSquatOnSwissBall",
            [61] = "Squat",
            [62] = "WeightedSquat",
            [63] = "SquatsWithBand",
            [64] = "StaggeredSquat",
            [65] = "WeightedStaggeredSquat",
            [66] = "StepUp",
            [67] = "WeightedStepUp",
            [68] = "SuitcaseSquats",
            [69] = "SumoSquat",
            [70] = "SumoSquatSlideIn",
            [71] = "WeightedSumoSquatSlideIn",
            [72] = "SumoSquatToHighPull",
            [73] = "SumoSquatToStand",
            [74] = "WeightedSumoSquatToStand",
            [75] = "SumoSquatWithRotation",
            [76] = "WeightedSumoSquatWithRotation",
            [77] = "SwissBallBodyWeightWallSquat",
            [78] = "WeightedSwissBallWallSquat",
            [79] = "Thrusters",
            [80] = "UnevenSquat",
            [81] = "WeightedUnevenSquat",
            [82] = "WaistSlimmingSquat",
            [83] = "WallBall",
            [84] = "WideStanceBarbellSquat",
            [85] = "WideStanceGobletSquat",
            [86] = "ZercherSquat",
            [87] = "KbsOverhead",
            [88] = "SquatAndSideKick",
            [89] = "SquatJumpsInNOut",
            [90] = "PilatesPlieSquatsParallelTurnedOutFlatAndHeels",
            [91] = "ReleveStraightLegAndKneeBentWithOneLegVariation",
            [92] = "AlternatingBoxDumbbellStepUps",
            [93] = "DumbbellOverheadSquatSingleArm",
            [94] = "DumbbellSquatSnatch",
            [95] = "MedicineBallSquat",
            [97] = "WallBallSquatAndPress",
            [98] = "SquatAmericanSwing",
            [100] = "AirSquat",
            [101] = "DumbbellThrusters",
            [102] = "OverheadBarbellSquat",
            [65535] = "Invalid",
        };
        // Each value is boxed as ushort to match the field width, and each must carry the same
        // number as in the table above. Adding an exercise therefore means adding it to both
        // tables at an unused number, such as 96, 99, or one above 102 and below 65535.
        var nameToValue = new Dictionary<string, object?>(StringComparer.OrdinalIgnoreCase)
        {
            ["LegPress"] = (ushort)0,
            ["BackSquatWithBodyBar"] = (ushort)1,
            ["BackSquats"] = (ushort)2,
            ["WeightedBackSquats"] = (ushort)3,
            ["BalancingSquat"] = (ushort)4,
            ["WeightedBalancingSquat"] = (ushort)5,
            ["BarbellBackSquat"] = (ushort)6,
            ["BarbellBoxSquat"] = (ushort)7,
            ["BarbellFrontSquat"] = (ushort)8,
            ["BarbellHackSquat"] = (ushort)9,
            ["BarbellHangSquatSnatch"] = (ushort)10,
            ["BarbellLateralStepUp"] = (ushort)11,
            ["BarbellQuarterSquat"] = (ushort)12,
            ["BarbellSiffSquat"] = (ushort)13,
            ["BarbellSquatSnatch"] = (ushort)14,
            ["BarbellSquatWithHeelsRaised"] = (ushort)15,
            ["BarbellStepover"] = (ushort)16,
            ["BarbellStepUp"] = (ushort)17,
            ["BenchSquatWithRotationalChop"] = (ushort)18,
            ["WeightedBenchSquatWithRotationalChop"] = (ushort)19,
            ["BodyWeightWallSquat"] = (ushort)20,
            ["WeightedWallSquat"] = (ushort)21,
            ["BoxStepSquat"] = (ushort)22,
            ["WeightedBoxStepSquat"] = (ushort)23,
            ["BracedSquat"] = (ushort)24,
            ["CrossedArmBarbellFrontSquat"] = (ushort)25,
            ["CrossoverDumbbellStepUp"] = (ushort)26,
            ["DumbbellFrontSquat"] = (ushort)27,
            ["DumbbellSplitSquat"] = (ushort)28,
            ["DumbbellSquat"] = (ushort)29,
            ["DumbbellSquatClean"] = (ushort)30,
            ["DumbbellStepover"] = (ushort)31,
            ["DumbbellStepUp"] = (ushort)32,
            ["ElevatedSingleLegSquat"] = (ushort)33,
            ["WeightedElevatedSingleLegSquat"] = (ushort)34,
            ["FigureFourSquats"] = (ushort)35,
            ["WeightedFigureFourSquats"] = (ushort)36,
            ["GobletSquat"] = (ushort)37,
            ["KettlebellSquat"] = (ushort)38,
            ["KettlebellSwingOverhead"] = (ushort)39,
            ["KettlebellSwingWithFlipToSquat"] = (ushort)40,
            ["LateralDumbbellStepUp"] = (ushort)41,
            ["OneLeggedSquat"] = (ushort)42,
            ["OverheadDumbbellSquat"] = (ushort)43,
            ["OverheadSquat"] = (ushort)44,
            ["PartialSingleLegSquat"] = (ushort)45,
            ["WeightedPartialSingleLegSquat"] = (ushort)46,
            ["PistolSquat"] = (ushort)47,
            ["WeightedPistolSquat"] = (ushort)48,
            ["PlieSlides"] = (ushort)49,
            ["WeightedPlieSlides"] = (ushort)50,
            ["PlieSquat"] = (ushort)51,
            ["WeightedPlieSquat"] = (ushort)52,
            ["PrisonerSquat"] = (ushort)53,
            ["WeightedPrisonerSquat"] = (ushort)54,
            ["SingleLegBenchGetUp"] = (ushort)55,
            ["WeightedSingleLegBenchGetUp"] = (ushort)56,
            ["SingleLegBenchSquat"] = (ushort)57,
            ["WeightedSingleLegBenchSquat"] = (ushort)58,
            ["SingleLegSquatOnSwissBall"] = (ushort)59,
            ["WeightedSingleLegSquatOnSwissBall"] = (ushort)60,
            ["Squat"] = (ushort)61,
            ["WeightedSquat"] = (ushort)62,
            ["SquatsWithBand"] = (ushort)63,
            ["StaggeredSquat"] = (ushort)64,
            ["WeightedStaggeredSquat"] = (ushort)65,
            ["StepUp"] = (ushort)66,
            ["WeightedStepUp"] = (ushort)67,
            ["SuitcaseSquats"] = (ushort)68,
            ["SumoSquat"] = (ushort)69,
            ["SumoSquatSlideIn"] = (ushort)70,
            ["WeightedSumoSquatSlideIn"] = (ushort)71,
            ["SumoSquatToHighPull"] = (ushort)72,
            ["SumoSquatToStand"] = (ushort)73,
            ["WeightedSumoSquatToStand"] = (ushort)74,
            ["SumoSquatWithRotation"] = (ushort)75,
            ["WeightedSumoSquatWithRotation"] = (ushort)76,
            ["SwissBallBodyWeightWallSquat"] = (ushort)77,
            ["WeightedSwissBallWallSquat"] = (ushort)78,
            ["Thrusters"] = (ushort)79,
            ["UnevenSquat"] = (ushort)80,
            ["WeightedUnevenSquat"] = (ushort)81,
            ["WaistSlimmingSquat"] = (ushort)82,
            ["WallBall"] = (ushort)83,
            ["WideStanceBarbellSquat"] = (ushort)84,
            ["WideStanceGobletSquat"] = (ushort)85,
            ["ZercherSquat"] = (ushort)86,
            ["KbsOverhead"] = (ushort)87,
            ["SquatAndSideKick"] = (ushort)88,
            ["SquatJumpsInNOut"] = (ushort)89,
            ["PilatesPlieSquatsParallelTurnedOutFlatAndHeels"] = (ushort)90,
            ["ReleveStraightLegAndKneeBentWithOneLegVariation"] = (ushort)91,
            ["AlternatingBoxDumbbellStepUps"] = (ushort)92,
            ["DumbbellOverheadSquatSingleArm"] = (ushort)93,
            ["DumbbellSquatSnatch"] = (ushort)94,
            ["MedicineBallSquat"] = (ushort)95,
            ["WallBallSquatAndPress"] = (ushort)97,
            ["SquatAmericanSwing"] = (ushort)98,
            ["AirSquat"] = (ushort)100,
            ["DumbbellThrusters"] = (ushort)101,
            ["OverheadBarbellSquat"] = (ushort)102,
            ["Invalid"] = (ushort)65535,
        };
        // No enum backs this type, so the parser returns null for every string and lookups rely on
        // the two dictionaries alone.
        return new ProfileTypeInfo(
            false,
            valueToName,
            nameToValue, _ => null);
    }

    /// <summary>
    /// A ushort-width set with a single exercise at zero and 65535 as Invalid; every number from 1
    /// to 65534 has no name in either table.
    /// </summary>
    private static ProfileTypeInfo CreateStairStepperExerciseNameInfo()
    {
        var valueToName = new Dictionary<int, string>
        {
            [0] = "StairStepper",
            [65535] = "Invalid",
        };
        var nameToValue = new Dictionary<string, object?>(StringComparer.OrdinalIgnoreCase)
        {
            ["StairStepper"] = (ushort)0,
            ["Invalid"] = (ushort)65535,
        };
        return new ProfileTypeInfo(
            false,
            valueToName,
            nameToValue, _ => null);
    }

    /// <summary>
    /// Stroke types are sequential byte values backed by the StrokeType enum and are built in the
    /// same shape as sport events; NoEvent is the real value 0, so Invalid sits at 255.
    /// </summary>
    private static ProfileTypeInfo CreateStrokeTypeInfo()
    {
        var nameToValue = new Dictionary<string, object?>(StringComparer.OrdinalIgnoreCase)
        {
            ["NoEvent"] = (byte)0,
            ["Other"] = (byte)1,
            ["Serve"] = (byte)2,
            ["Forehand"] = (byte)3,
            ["Backhand"] = (byte)4,
            ["Smash"] = (byte)5,
            ["Invalid"] = (byte)255,
        };
        // Enum.TryParse also accepts a numeric string, so "serve" and "2" both parse to StrokeType
        // value 2, while a misspelt name gives null.
        return new ProfileTypeInfo(
            true,
            ProfileTypeInfo.GetEnumNames<StrokeType>(),
            nameToValue,
            static s => Enum.TryParse<StrokeType>(s, ignoreCase: true, out var v) ? (object?)v : null);
    }

    /// <summary>
    /// Sub-sports are sequential byte values with gaps: after 59 the next names are 62, 65, 67 and
    /// 68, and the flying entries run from 110 to 119. All at 254 sits just below Invalid at 255.
    /// </summary>
    private static ProfileTypeInfo CreateSubSportInfo()
    {
        // Only the listed names resolve through this dictionary, so a number-like key such as "60"
        // finds nothing here.
        var nameToValue = new Dictionary<string, object?>(StringComparer.OrdinalIgnoreCase)
        {
            ["Generic"] = (byte)0,
            ["Treadmill"] = (byte)1,
            ["Street"] = (byte)2,
            ["Trail"] = (byte)3,
            ["Track"] = (byte)4,
            ["Spin"] = (byte)5,
            ["IndoorCycling"] = (byte)6,
            ["Road"] = (byte)7,
            ["Mountain"] = (byte)8,
            ["Downhill"] = (byte)9,
            ["Recumbent"] = (byte)10,
            ["Cyclocross"] = (byte)11,
            ["HandCycling"] = (byte)12,
            ["TrackCycling"] = (byte)13,
            ["IndoorRowing"] = (byte)14,
            ["Elliptical"] = (byte)15,
            ["StairClimbing"] = (byte)16,
            ["LapSwimming"] = (byte)17,
            ["OpenWater"] = (byte)18,
            ["FlexibilityTraining"] = (byte)19,
            ["StrengthTraining"] = (byte)20,
            ["WarmUp"] = (byte)21,
            ["Match"] = (byte)22,
            ["Exercise"] = (byte)23,
            ["Challenge"] = (byte)24,
            ["IndoorSkiing"] = (byte)25,
            ["CardioTraining"] = (byte)26,
            ["IndoorWalking"] = (byte)27,
            ["EBikeFitness"] = (byte)28,
            ["Bmx"] = (byte)29,
            ["CasualWalking"] = (byte)30,
            ["SpeedWalking"] = (byte)31,
            ["BikeToRunTransition"] = (byte)32,
            ["RunToBikeTransition"] = (byte)33,
            ["SwimToBikeTransition"] = (byte)34,
            ["Atv"] = (byte)35,
            ["Motocross"] = (byte)36,
            ["Backcountry"] = (byte)37,
            ["Resort"] = (byte)38,
            ["RcDrone"] = (byte)39,
            ["Wingsuit"] = (byte)40,
            ["Whitewater"] = (byte)41,
            ["SkateSkiing"] = (byte)42,
            ["Yoga"] = (byte)43,
            ["Pilates"] = (byte)44,
            ["IndoorRunning"] = (byte)45,
            ["GravelCycling"] = (byte)46,
            ["EBikeMountain"] = (byte)47,
            ["Commuting"] = (byte)48,
            ["MixedSurface"] = (byte)49,
            ["Navigate"] = (byte)50,
            ["TrackMe"] = (byte)51,
            ["Map"] = (byte)52,
            ["SingleGasDiving"] = (byte)53,
            ["MultiGasDiving"] = (byte)54,
            ["GaugeDiving"] = (byte)55,
            ["ApneaDiving"] = (byte)56,
            ["ApneaHunting"] = (byte)57,
            ["VirtualActivity"] = (byte)58,
            ["Obstacle"] = (byte)59,
            ["Breathing"] = (byte)62,
            ["SailRace"] = (byte)65,
            ["Ultra"] = (byte)67,
            ["IndoorClimbing"] = (byte)68,
            ["Bouldering"] = (byte)69,
            ["Hiit"] = (byte)70,
            ["Amrap"] = (byte)73,
            ["Emom"] = (byte)74,
            ["Tabata"] = (byte)75,
            ["Pickleball"] = (byte)84,
            ["Padel"] = (byte)85,
            ["IndoorWheelchairWalk"] = (byte)86,
            ["IndoorWheelchairRun"] = (byte)87,
            ["IndoorHandCycling"] = (byte)88,
            ["Squash"] = (byte)94,
            ["Badminton"] = (byte)95,
            ["Racquetball"] = (byte)96,
            ["TableTennis"] = (byte)97,
            ["FlyCanopy"] = (byte)110,
            ["FlyParaglide"] = (byte)111,
            ["FlyParamotor"] = (byte)112,
            ["FlyPressurized"] = (byte)113,
            ["FlyNavigate"] = (byte)114,
            ["FlyTimer"] = (byte)115,
            ["FlyAltimeter"] = (byte)116,
            ["FlyWx"] = (byte)117,
            ["FlyVfr"] = (byte)118,
            ["FlyIfr"] = (byte)119,
            ["All"] = (byte)254,
            ["Invalid"] = (byte)255,
        };
        // Enum.TryParse succeeds on a numeric string, so the parser returns a SubSport for "60"
        // even though no name in the table above has that number; a name in any case, such as
        // "gravelcycling", resolves to value 46.
        return new ProfileTypeInfo(
            true,
            ProfileTypeInfo.GetEnumNames<SubSport>(),
            nameToValue,
            static s => Enum.TryParse<SubSport>(s, ignoreCase: true, out var v) ? (object?)v : null);
    }

    /// <summary>
    /// Screen layouts are bit flags like the sport-bit sets, one layout per bit from 1 to 128 with
    /// zero as Invalid, so a value of 3 marks FullScreen and HalfVertical together.
    /// </summary>
    private static ProfileTypeInfo CreateSupportedExdScreenLayoutsInfo()
    {
        var valueToName = new Dictionary<int, string>
        {
            [1] = "FullScreen",
            [2] = "HalfVertical",
            [4] = "HalfHorizontal",
            [8] = "HalfVerticalRightSplit",
            [16] = "HalfHorizontalBottomSplit",
            [32] = "FullQuarterSplit",
            [64] = "HalfVerticalLeftSplit",
            [128] = "HalfHorizontalTopSplit",
            [0] = "Invalid",
        };
        // Unlike the sport-bit sets, values here are boxed as uint (the u suffix). Although every
        // defined bit fits in a byte, code that unboxes them must use uint; unboxing 1u as byte or
        // int throws InvalidCastException.
        var nameToValue = new Dictionary<string, object?>(StringComparer.OrdinalIgnoreCase)
        {
            ["FullScreen"] = 1u,
            ["HalfVertical"] = 2u,
            ["HalfHorizontal"] = 4u,
            ["HalfVerticalRightSplit"] = 8u,
            ["HalfHorizontalBottomSplit"] = 16u,
            ["FullQuarterSplit"] = 32u,
            ["HalfVerticalLeftSplit"] = 64u,
            ["HalfHorizontalTopSplit"] = 128u,
            ["Invalid"] = 0u,
        };
        // This uses the same bit-flag shape as the sport sets: false, the hand-written
        // value-to-name table, and a parser that returns null for all input.
        return new ProfileTypeInfo(
            false,
            valueToName,
            nameToValue, _ => null);
    }
}
