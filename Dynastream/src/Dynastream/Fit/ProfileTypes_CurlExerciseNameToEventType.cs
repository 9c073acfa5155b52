/*
 * Builds the lookup data for one group of FIT profile types, from curl exercise names through
 * event types, as ProfileTypeInfo objects. Each private factory passes four things: a flag, a
 * number-to-name map, a case-insensitive name-to-number map, and a string parser. The three
 * exercise-name types and DeviceIndex pass false, a hand-written Dictionary<int, string>, and a
 * parser that returns null for every string. The others pass true, take their names from
 * ProfileTypeInfo.GetEnumNames<T>(), and parse with a case-insensitive Enum.TryParse. Every
 * factory builds new dictionaries on each call and touches no shared state, so the factories can
 * run in any order.
 */
namespace Dynastream.Fit;

/// <summary>
/// Implements a type-safe collection of FIT-defined profile types.
/// </summary>
public static partial class ProfileTypes
{
    /// <summary>
    /// Builds the hand-listed form for CurlExerciseName. The name keys run from 0 through 50 with
    /// no gaps, and 65535, the ushort maximum, is reserved for Invalid. Because the parser is the
    /// discard lambda, a string gets a number from this object only by matching a key of valueMap.
    /// A numeric string such as "12" matches no key and gets null from the parser.
    /// </summary>
    private static ProfileTypeInfo CreateCurlExerciseNameInfo()
    {
        // The keys are literal numbers, not casts of the enum, so each key must equal the numeric
        // value of the member named beside it. For example, key 3 names BarbellBicepsCurl, so
        // valueMap must yield (ushort)3 for "BarbellBicepsCurl". Renumbering a member in the enum
        // without editing its key here would make the two maps disagree. The [key] = value
        // initializer assigns through the indexer, so a key written twice keeps the later name
        // instead of throwing as Add would.
        var nameMap = new Dictionary<int, string>
        {
            [0] = nameof(CurlExerciseName.AlternatingDumbbellBicepsCurl),
            [1] = nameof(CurlExerciseName.AlternatingDumbbellBicepsCurlOnSwissBall),
            [2] = nameof(CurlExerciseName.AlternatingInclineDumbbellBicepsCurl),
            [3] = nameof(CurlExerciseName.BarbellBicepsCurl),
            [4] = nameof(CurlExerciseName.BarbellReverseWristCurl),
            [5] = nameof(CurlExerciseName.BarbellWristCurl),
            [6] = nameof(CurlExerciseName.BehindTheBackBarbellReverseWristCurl),
            [7] = nameof(CurlExerciseName.BehindTheBackOneArmCableCurl),
            [8] = nameof(CurlExerciseName.CableBicepsCurl),
            [9] = nameof(CurlExerciseName.CableHammerCurl),
            [10] = nameof(CurlExerciseName.CheatingBarbellBicepsCurl),
            [11] = nameof(CurlExerciseName.CloseGripEzBarBicepsCurl),
            [12] = nameof(CurlExerciseName.CrossBodyDumbbellHammerCurl),
            [13] = nameof(CurlExerciseName.DeadHangBicepsCurl),
            [14] = nameof(CurlExerciseName.DeclineHammerCurl),
            [15] = nameof(CurlExerciseName.DumbbellBicepsCurlWithStaticHold),
            [16] = nameof(CurlExerciseName.DumbbellHammerCurl),
            [17] = nameof(CurlExerciseName.DumbbellReverseWristCurl),
            [18] = nameof(CurlExerciseName.DumbbellWristCurl),
            [19] = nameof(CurlExerciseName.EzBarPreacherCurl),
            [20] = nameof(CurlExerciseName.ForwardBendBicepsCurl),
            [21] = nameof(CurlExerciseName.HammerCurlToPress),
            [22] = nameof(CurlExerciseName.InclineDumbbellBicepsCurl),
            [23] = nameof(CurlExerciseName.InclineOffsetThumbDumbbellCurl),
            [24] = nameof(CurlExerciseName.KettlebellBicepsCurl),
            [25] = nameof(CurlExerciseName.LyingConcentrationCableCurl),
            [26] = nameof(CurlExerciseName.OneArmPreacherCurl),
            [27] = nameof(CurlExerciseName.PlatePinchCurl),
            [28] = nameof(CurlExerciseName.PreacherCurlWithCable),
            [29] = nameof(CurlExerciseName.ReverseEzBarCurl),
            [30] = nameof(CurlExerciseName.ReverseGripWristCurl),
            [31] = nameof(CurlExerciseName.ReverseGripBarbellBicepsCurl),
            [32] = nameof(CurlExerciseName.SeatedAlternatingDumbbellBicepsCurl),
            [33] = nameof(CurlExerciseName.SeatedDumbbellBicepsCurl),
            [34] = nameof(CurlExerciseName.SeatedReverseDumbbellCurl),
            [35] = nameof(CurlExerciseName.SplitStanceOffsetPinkyDumbbellCurl),
            [36] = nameof(CurlExerciseName.StandingAlternatingDumbbellCurls),
            [37] = nameof(CurlExerciseName.StandingDumbbellBicepsCurl),
            [38] = nameof(CurlExerciseName.StandingEzBarBicepsCurl),
            [39] = nameof(CurlExerciseName.StaticCurl),
            [40] = nameof(CurlExerciseName.SwissBallDumbbellOverheadTricepsExtension),
            [41] = nameof(CurlExerciseName.SwissBallEzBarPreacherCurl),
            [42] = nameof(CurlExerciseName.TwistingStandingDumbbellBicepsCurl),
            [43] = nameof(CurlExerciseName.WideGripEzBarBicepsCurl),
            [44] = nameof(CurlExerciseName.OneArmConcentrationCurl),
            [45] = nameof(CurlExerciseName.StandingZottmanBicepsCurl),
            [46] = nameof(CurlExerciseName.DumbbellBicepsCurl),
            [47] = nameof(CurlExerciseName.DragCurlWheelchair),
            [48] = nameof(CurlExerciseName.DumbbellBicepsCurlWheelchair),
            [49] = nameof(CurlExerciseName.BottleCurl),
            [50] = nameof(CurlExerciseName.SeatedBottleCurl),
            [65535] = nameof(CurlExerciseName.Invalid),
        };

        // OrdinalIgnoreCase compares characters without culture rules and ignores case, so
        // "barbellbicepscurl" and "BARBELLBICEPSCURL" both find the BarbellBicepsCurl entry. Each
        // value is boxed as ushort, the width of this type's numbers, so a caller must unbox it as
        // ushort: unboxing the object directly as int throws InvalidCastException. nameof gives
        // the member's identifier text at compile time, so renaming a member changes its key here.
        var valueMap = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
        {
            [nameof(CurlExerciseName.AlternatingDumbbellBicepsCurl)] = (ushort)CurlExerciseName.AlternatingDumbbellBicepsCurl,
            [nameof(CurlExerciseName.AlternatingDumbbellBicepsCurlOnSwissBall)] = (ushort)CurlExerciseName.AlternatingDumbbellBicepsCurlOnSwissBall,
            [nameof(CurlExerciseName.AlternatingInclineDumbbellBicepsCurl)] = (ushort)CurlExerciseName.AlternatingInclineDumbbellBicepsCurl,
            [nameof(CurlExerciseName.BarbellBicepsCurl)] = (ushort)CurlExerciseName.BarbellBicepsCurl,
            [nameof(CurlExerciseName.BarbellReverseWristCurl)] = (ushort)CurlExerciseName.BarbellReverseWristCurl,
            [nameof(CurlExerciseName.BarbellWristCurl)] = (ushort)CurlExerciseName.BarbellWristCurl,
            [nameof(CurlExerciseName.BehindTheBackBarbellReverseWristCurl)] = (ushort)CurlExerciseName.BehindTheBackBarbellReverseWristCurl,
            [nameof(CurlExerciseName.BehindTheBackOneArmCableCurl)] = (ushort)CurlExerciseName.BehindTheBackOneArmCableCurl,
            [nameof(CurlExerciseName.CableBicepsCurl)] = (ushort)CurlExerciseName.CableBicepsCurl,
            [nameof(CurlExerciseName.CableHammerCurl)] = (ushort)CurlExerciseName.CableHammerCurl,
            [nameof(CurlExerciseName.CheatingBarbellBicepsCurl)] = (ushort)CurlExerciseName.CheatingBarbellBicepsCurl,
            [nameof(CurlExerciseName.CloseGripEzBarBicepsCurl)] = (ushort)CurlExerciseName.CloseGripEzBarBicepsCurl,
            [nameof(CurlExerciseName.CrossBodyDumbbellHammerCurl)] = (ushort)CurlExerciseName.CrossBodyDumbbellHammerCurl,
            [nameof(CurlExerciseName.DeadHangBicepsCurl)] = (ushort)CurlExerciseName.DeadHangBicepsCurl,
            [nameof(CurlExerciseName.DeclineHammerCurl)] = (ushort)CurlExerciseName.DeclineHammerCurl,
            [nameof(CurlExerciseName.DumbbellBicepsCurlWithStaticHold)] = (ushort)CurlExerciseName.DumbbellBicepsCurlWithStaticHold,
            [nameof(CurlExerciseName.DumbbellHammerCurl)] = (ushort)CurlExerciseName.DumbbellHammerCurl,
            [nameof(CurlExerciseName.DumbbellReverseWristCurl)] = (ushort)CurlExerciseName.DumbbellReverseWristCurl,
            [nameof(CurlExerciseName.DumbbellWristCurl)] = (ushort)CurlExerciseName.DumbbellWristCurl,
            [nameof(CurlExerciseName.EzBarPreacherCurl)] = (ushort)CurlExerciseName.EzBarPreacherCurl,
            [nameof(CurlExerciseName.ForwardBendBicepsCurl)] = (ushort)CurlExerciseName.ForwardBendBicepsCurl,
            [nameof(CurlExerciseName.HammerCurlToPress)] = (ushort)CurlExerciseName.HammerCurlToPress,
            [nameof(CurlExerciseName.InclineDumbbellBicepsCurl)] = (ushort)CurlExerciseName.InclineDumbbellBicepsCurl,
            [nameof(CurlExerciseName.InclineOffsetThumbDumbbellCurl)] = (ushort)CurlExerciseName.InclineOffsetThumbDumbbellCurl,
            [nameof(CurlExerciseName.KettlebellBicepsCurl)] = (ushort)CurlExerciseName.KettlebellBicepsCurl,
            [nameof(CurlExerciseName.LyingConcentrationCableCurl)] = (ushort)CurlExerciseName.LyingConcentrationCableCurl,
            [nameof(CurlExerciseName.OneArmPreacherCurl)] = (ushort)CurlExerciseName.OneArmPreacherCurl,
            [nameof(CurlExerciseName.PlatePinchCurl)] = (ushort)CurlExerciseName.PlatePinchCurl,
            [nameof(CurlExerciseName.PreacherCurlWithCable)] = (ushort)CurlExerciseName.PreacherCurlWithCable,
            [nameof(CurlExerciseName.ReverseEzBarCurl)] = (ushort)CurlExerciseName.ReverseEzBarCurl,
            [nameof(CurlExerciseName.ReverseGripWristCurl)] = (ushort)CurlExerciseName.ReverseGripWristCurl,
            [nameof(CurlExerciseName.ReverseGripBarbellBicepsCurl)] = (ushort)CurlExerciseName.ReverseGripBarbellBicepsCurl,
            [nameof(CurlExerciseName.SeatedAlternatingDumbbellBicepsCurl)] = (ushort)CurlExerciseName.SeatedAlternatingDumbbellBicepsCurl,
            [nameof(CurlExerciseName.SeatedDumbbellBicepsCurl)] = (ushort)CurlExerciseName.SeatedDumbbellBicepsCurl,
            [nameof(CurlExerciseName.SeatedReverseDumbbellCurl)] = (ushort)CurlExerciseName.SeatedReverseDumbbellCurl,
            [nameof(CurlExerciseName.SplitStanceOffsetPinkyDumbbellCurl)] = (ushort)CurlExerciseName.SplitStanceOffsetPinkyDumbbellCurl,
            [nameof(CurlExerciseName.StandingAlternatingDumbbellCurls)] = (ushort)CurlExerciseName.StandingAlternatingDumbbellCurls,
            [nameof(CurlExerciseName.StandingDumbbellBicepsCurl)] = (ushort)CurlExerciseName.StandingDumbbellBicepsCurl,
            [nameof(CurlExerciseName.StandingEzBarBicepsCurl)] = (ushort)CurlExerciseName.StandingEzBarBicepsCurl,
            [nameof(CurlExerciseName.StaticCurl)] = (ushort)CurlExerciseName.StaticCurl,
            [nameof(CurlExerciseName.SwissBallDumbbellOverheadTricepsExtension)] = (ushort)CurlExerciseName.SwissBallDumbbellOverheadTricepsExtension,
            [nameof(CurlExerciseName.SwissBallEzBarPreacherCurl)] = (ushort)CurlExerciseName.SwissBallEzBarPreacherCurl,
            [nameof(CurlExerciseName.TwistingStandingDumbbellBicepsCurl)] = (ushort)CurlExerciseName.TwistingStandingDumbbellBicepsCurl,
            [nameof(CurlExerciseName.WideGripEzBarBicepsCurl)] = (ushort)CurlExerciseName.WideGripEzBarBicepsCurl,
            [nameof(CurlExerciseName.OneArmConcentrationCurl)] = (ushort)CurlExerciseName.OneArmConcentrationCurl,
            [nameof(CurlExerciseName.StandingZottmanBicepsCurl)] = (ushort)CurlExerciseName.StandingZottmanBicepsCurl,
            [nameof(CurlExerciseName.DumbbellBicepsCurl)] = (ushort)CurlExerciseName.DumbbellBicepsCurl,
            [nameof(CurlExerciseName.DragCurlWheelchair)] = (ushort)CurlExerciseName.DragCurlWheelchair,
            [nameof(CurlExerciseName.DumbbellBicepsCurlWheelchair)] = (ushort)CurlExerciseName.DumbbellBicepsCurlWheelchair,
            [nameof(CurlExerciseName.BottleCurl)] = (ushort)CurlExerciseName.BottleCurl,
            [nameof(CurlExerciseName.SeatedBottleCurl)] = (ushort)CurlExerciseName.SeatedBottleCurl,
            [nameof(CurlExerciseName.Invalid)] = (ushort)CurlExerciseName.Invalid,
        };

        // False goes with the hand-listed shape: the explicit nameMap above and a parser that
        // ignores its argument. The enum-backed factories below pass true together with
        // GetEnumNames and Enum.TryParse.
        return new ProfileTypeInfo(false, nameMap, valueMap, _ => null);
    }

    /// <summary>
    /// Builds the enum-backed form with byte values for DateMode. No number-to-name table is
    /// written by hand here, because GetEnumNames&lt;DateMode&gt;() supplies the names. Only
    /// valueMap lists the members explicitly.
    /// </summary>
    private static ProfileTypeInfo CreateDateModeInfo()
    {
        // Each entry casts its member to byte, so "MonthDay" maps to a boxed byte. The parser
        // below returns a boxed DateMode instead, so the two paths give objects of different
        // runtime types for the same name.
        var valueMap = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
        {
            [nameof(DateMode.DayMonth)] = (byte)DateMode.DayMonth,
            [nameof(DateMode.MonthDay)] = (byte)DateMode.MonthDay,
            [nameof(DateMode.Invalid)] = (byte)DateMode.Invalid,
        };

        // With ignoreCase set to true, Enum.TryParse accepts "dayMonth" as well as "DayMonth".
        // Like any Enum.TryParse call, it also accepts a numeric string: "7" yields (DateMode)7
        // whether or not a member has that value. When TryParse fails, the ternary yields null
        // rather than the default value, so a failed parse cannot be confused with the member
        // numbered 0.
        return new ProfileTypeInfo(
            true,
            ProfileTypeInfo.GetEnumNames<DateMode>(),
            valueMap,
            stringValue => Enum.TryParse(stringValue, true, out DateMode value) ? value : null);
    }

    /// <summary>
    /// This DayOfWeek has an Invalid member, so it is this namespace's type and not
    /// System.DayOfWeek. The map keys, the byte casts and the TryParse target all refer to that
    /// same type.
    /// </summary>
    private static ProfileTypeInfo CreateDayOfWeekInfo()
    {
        // Holds seven day names plus Invalid, each cast to byte. Through the ignore-case comparer,
        // "sunday" finds the Sunday entry.
        var valueMap = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
        {
            [nameof(DayOfWeek.Sunday)] = (byte)DayOfWeek.Sunday,
            [nameof(DayOfWeek.Monday)] = (byte)DayOfWeek.Monday,
            [nameof(DayOfWeek.Tuesday)] = (byte)DayOfWeek.Tuesday,
            [nameof(DayOfWeek.Wednesday)] = (byte)DayOfWeek.Wednesday,
            [nameof(DayOfWeek.Thursday)] = (byte)DayOfWeek.Thursday,
            [nameof(DayOfWeek.Friday)] = (byte)DayOfWeek.Friday,
            [nameof(DayOfWeek.Saturday)] = (byte)DayOfWeek.Saturday,
            [nameof(DayOfWeek.Invalid)] = (byte)DayOfWeek.Invalid,
        };

        // For "Friday", valueMap gives the boxed byte (byte)DayOfWeek.Friday, while the parser
        // gives a boxed DayOfWeek.Friday. Calling Equals between those two objects returns false,
        // because their runtime types differ.
        return new ProfileTypeInfo(
            true,
            ProfileTypeInfo.GetEnumNames<DayOfWeek>(),
            valueMap,
            stringValue => Enum.TryParse(stringValue, true, out DayOfWeek value) ? value : null);
    }

    /// <summary>
    /// Builds the hand-listed form for a ushort type whose numbers are not contiguous. The named
    /// values are 0 through 18, then 20 and 21, then 23 through 25, and 65535 for Invalid.
    /// </summary>
    private static ProfileTypeInfo CreateDeadliftExerciseNameInfo()
    {
        // Keys 19 and 22 are absent, so looking up either number finds no name in this map. A
        // member added for one of those numbers needs both a new literal key here and a new
        // valueMap entry below.
        var nameMap = new Dictionary<int, string>
        {
            [0] = nameof(DeadliftExerciseName.BarbellDeadlift),
            [1] = nameof(DeadliftExerciseName.BarbellStraightLegDeadlift),
            [2] = nameof(DeadliftExerciseName.DumbbellDeadlift),
            [3] = nameof(DeadliftExerciseName.DumbbellSingleLegDeadliftToRow),
            [4] = nameof(DeadliftExerciseName.DumbbellStraightLegDeadlift),
            [5] = nameof(DeadliftExerciseName.KettlebellFloorToShelf),
            [6] = nameof(DeadliftExerciseName.OneArmOneLegDeadlift),
            [7] = nameof(DeadliftExerciseName.RackPull),
            [8] = nameof(DeadliftExerciseName.RotationalDumbbellStraightLegDeadlift),
            [9] = nameof(DeadliftExerciseName.SingleArmDeadlift),
            [10] = nameof(DeadliftExerciseName.SingleLegBarbellDeadlift),
            [11] = nameof(DeadliftExerciseName.SingleLegBarbellStraightLegDeadlift),
            [12] = nameof(DeadliftExerciseName.SingleLegDeadliftWithBarbell),
            [13] = nameof(DeadliftExerciseName.SingleLegRdlCircuit),
            [14] = nameof(DeadliftExerciseName.SingleLegRomanianDeadliftWithDumbbell),
            [15] = nameof(DeadliftExerciseName.SumoDeadlift),
            [16] = nameof(DeadliftExerciseName.SumoDeadliftHighPull),
            [17] = nameof(DeadliftExerciseName.TrapBarDeadlift),
            [18] = nameof(DeadliftExerciseName.WideGripBarbellDeadlift),
            [20] = nameof(DeadliftExerciseName.KettlebellDeadlift),
            [21] = nameof(DeadliftExerciseName.KettlebellSumoDeadlift),
            [23] = nameof(DeadliftExerciseName.RomanianDeadlift),
            [24] = nameof(DeadliftExerciseName.SingleLegRomanianDeadliftCircuit),
            [25] = nameof(DeadliftExerciseName.StraightLegDeadlift),
            [65535] = nameof(DeadliftExerciseName.Invalid),
        };

        // These 25 entries match nameMap's 25 keys one for one. Nothing in the code links the two
        // dictionaries, so comparing their counts after an edit is a quick check that neither one
        // gained or lost an entry alone.
        var valueMap = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
        {
            [nameof(DeadliftExerciseName.BarbellDeadlift)] = (ushort)DeadliftExerciseName.BarbellDeadlift,
            [nameof(DeadliftExerciseName.BarbellStraightLegDeadlift)] = (ushort)DeadliftExerciseName.BarbellStraightLegDeadlift,
            [nameof(DeadliftExerciseName.DumbbellDeadlift)] = (ushort)DeadliftExerciseName.DumbbellDeadlift,
            [nameof(DeadliftExerciseName.DumbbellSingleLegDeadliftToRow)] = (ushort)DeadliftExerciseName.DumbbellSingleLegDeadliftToRow,
            [nameof(DeadliftExerciseName.DumbbellStraightLegDeadlift)] = (ushort)DeadliftExerciseName.DumbbellStraightLegDeadlift,
            [nameof(DeadliftExerciseName.KettlebellFloorToShelf)] = (ushort)DeadliftExerciseName.KettlebellFloorToShelf,
            [nameof(DeadliftExerciseName.OneArmOneLegDeadlift)] = (ushort)DeadliftExerciseName.OneArmOneLegDeadlift,
            [nameof(DeadliftExerciseName.RackPull)] = (ushort)DeadliftExerciseName.RackPull,
            [nameof(DeadliftExerciseName.RotationalDumbbellStraightLegDeadlift)] = (ushort)DeadliftExerciseName.RotationalDumbbellStraightLegDeadlift,
            [nameof(DeadliftExerciseName.SingleArmDeadlift)] = (ushort)DeadliftExerciseName.SingleArmDeadlift,
            [nameof(DeadliftExerciseName.SingleLegBarbellDeadlift)] = (ushort)DeadliftExerciseName.SingleLegBarbellDeadlift,
            [nameof(DeadliftExerciseName.SingleLegBarbellStraightLegDeadlift)] = (ushort)DeadliftExerciseName.SingleLegBarbellStraightLegDeadlift,
            [nameof(DeadliftExerciseName.SingleLegDeadliftWithBarbell)] = (ushort)DeadliftExerciseName.SingleLegDeadliftWithBarbell,
            [nameof(DeadliftExerciseName.SingleLegRdlCircuit)] = (ushort)DeadliftExerciseName.SingleLegRdlCircuit,
            [nameof(DeadliftExerciseName.SingleLegRomanianDeadliftWithDumbbell)] = (ushort)DeadliftExerciseName.SingleLegRomanianDeadliftWithDumbbell,
            [nameof(DeadliftExerciseName.SumoDeadlift)] = (ushort)DeadliftExerciseName.SumoDeadlift,
            [nameof(DeadliftExerciseName.SumoDeadliftHighPull)] = (ushort)DeadliftExerciseName.SumoDeadliftHighPull,
            [nameof(DeadliftExerciseName.TrapBarDeadlift)] = (ushort)DeadliftExerciseName.TrapBarDeadlift,
            [nameof(DeadliftExerciseName.WideGripBarbellDeadlift)] = (ushort)DeadliftExerciseName.WideGripBarbellDeadlift,
            [nameof(DeadliftExerciseName.KettlebellDeadlift)] = (ushort)DeadliftExerciseName.KettlebellDeadlift,
            [nameof(DeadliftExerciseName.KettlebellSumoDeadlift)] = (ushort)DeadliftExerciseName.KettlebellSumoDeadlift,
            [nameof(DeadliftExerciseName.RomanianDeadlift)] = (ushort)DeadliftExerciseName.RomanianDeadlift,
            [nameof(DeadliftExerciseName.SingleLegRomanianDeadliftCircuit)] = (ushort)DeadliftExerciseName.SingleLegRomanianDeadliftCircuit,
            [nameof(DeadliftExerciseName.StraightLegDeadlift)] = (ushort)DeadliftExerciseName.StraightLegDeadlift,
            [nameof(DeadliftExerciseName.Invalid)] = (ushort)DeadliftExerciseName.Invalid,
        };

        // Built the same way as the curl factory. The parser ignores its argument, so "RackPull"
        // resolves to a number only through valueMap, and "rackpull" works too because of the
        // comparer.
        return new ProfileTypeInfo(false, nameMap, valueMap, _ => null);
    }

    /// <summary>
    /// Builds the hand-listed form for a byte type with only two named values: Creator at 0, and
    /// Invalid at 255, the byte maximum. Every number from 1 through 254 has no name in nameMap.
    /// </summary>
    private static ProfileTypeInfo CreateDeviceIndexInfo()
    {
        var nameMap = new Dictionary<int, string>
        {
            [0] = nameof(DeviceIndex.Creator),
            [255] = nameof(DeviceIndex.Invalid),
        };

        // Values are boxed as byte here, unlike the three exercise-name types, which box ushort.
        // The width of the boxed value follows each type's own numbers, not which factory shape is
        // used.
        var valueMap = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
        {
            [nameof(DeviceIndex.Creator)] = (byte)DeviceIndex.Creator,
            [nameof(DeviceIndex.Invalid)] = (byte)DeviceIndex.Invalid,
        };

        // With the null parser, the only text that reaches 0 is "Creator" in any letter case. The
        // string "0" is not a key of valueMap, and the parser returns null for it.
        return new ProfileTypeInfo(false, nameMap, valueMap, _ => null);
    }

    /// <summary>
    /// Builds the enum-backed form for DigitalWatchfaceLayout, with three layouts plus Invalid as
    /// byte values.
    /// </summary>
    private static ProfileTypeInfo CreateDigitalWatchfaceLayoutInfo()
    {
        // A new member added to the enum is picked up by the parser without edits, because
        // Enum.TryParse reads the enum itself. This map, however, holds only the members written
        // here, so it needs a matching nameof entry added by hand.
        var valueMap = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
        {
            [nameof(DigitalWatchfaceLayout.Traditional)] = (byte)DigitalWatchfaceLayout.Traditional,
            [nameof(DigitalWatchfaceLayout.Modern)] = (byte)DigitalWatchfaceLayout.Modern,
            [nameof(DigitalWatchfaceLayout.Bold)] = (byte)DigitalWatchfaceLayout.Bold,
            [nameof(DigitalWatchfaceLayout.Invalid)] = (byte)DigitalWatchfaceLayout.Invalid,
        };

        // A null stringValue makes Enum.TryParse return false, so the lambda yields null instead
        // of throwing.
        return new ProfileTypeInfo(
            true,
            ProfileTypeInfo.GetEnumNames<DigitalWatchfaceLayout>(),
            valueMap,
            stringValue => Enum.TryParse(stringValue, true, out DigitalWatchfaceLayout value) ? value : null);
    }

    /// <summary>
    /// Builds the enum-backed form for DisplayHeart: Bpm, Max and Reserve plus Invalid, with byte
    /// values.
    /// </summary>
    private static ProfileTypeInfo CreateDisplayHeartInfo()
    {
        // Looking up "reserve" returns the boxed byte for Reserve. Code that compares that object
        // with a boxed DisplayHeart must first convert one side, because object equality also
        // checks the runtime type.
        var valueMap = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
        {
            [nameof(DisplayHeart.Bpm)] = (byte)DisplayHeart.Bpm,
            [nameof(DisplayHeart.Max)] = (byte)DisplayHeart.Max,
            [nameof(DisplayHeart.Reserve)] = (byte)DisplayHeart.Reserve,
            [nameof(DisplayHeart.Invalid)] = (byte)DisplayHeart.Invalid,
        };

        // Enum.TryParse also accepts a comma-separated list such as "Bpm, Max" and returns the
        // bitwise OR of both members' values. valueMap has no key containing a comma, so that text
        // resolves only through the parser.
        return new ProfileTypeInfo(
            true,
            ProfileTypeInfo.GetEnumNames<DisplayHeart>(),
            valueMap,
            stringValue => Enum.TryParse(stringValue, true, out DisplayHeart value) ? value : null);
    }

    /// <summary>
    /// Builds the enum-backed form for DisplayMeasure: Metric, Statute and Nautical plus Invalid,
    /// each boxed as byte.
    /// </summary>
    private static ProfileTypeInfo CreateDisplayMeasureInfo()
    {
        // Names that are not keys, such as "Imperial", find no entry here. They also fail in the
        // parser unless the enum itself defines them.
        var valueMap = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
        {
            [nameof(DisplayMeasure.Metric)] = (byte)DisplayMeasure.Metric,
            [nameof(DisplayMeasure.Statute)] = (byte)DisplayMeasure.Statute,
            [nameof(DisplayMeasure.Nautical)] = (byte)DisplayMeasure.Nautical,
            [nameof(DisplayMeasure.Invalid)] = (byte)DisplayMeasure.Invalid,
        };

        // The parser returns a boxed DisplayMeasure on success and null on failure. It never
        // returns a byte, so callers that need the wire width convert the result themselves.
        return new ProfileTypeInfo(
            true,
            ProfileTypeInfo.GetEnumNames<DisplayMeasure>(),
            valueMap,
            stringValue => Enum.TryParse(stringValue, true, out DisplayMeasure value) ? value : null);
    }

    /// <summary>
    /// Builds the enum-backed form for DisplayOrientation: five orientations plus Invalid, with
    /// byte values.
    /// </summary>
    private static ProfileTypeInfo CreateDisplayOrientationInfo()
    {
        // Keys are the exact identifier text that nameof produces, so "PortraitFlipped" is the
        // key. "portraitflipped" finds it through the comparer, but "Portrait Flipped" with a
        // space does not.
        var valueMap = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
        {
            [nameof(DisplayOrientation.Auto)] = (byte)DisplayOrientation.Auto,
            [nameof(DisplayOrientation.Portrait)] = (byte)DisplayOrientation.Portrait,
            [nameof(DisplayOrientation.Landscape)] = (byte)DisplayOrientation.Landscape,
            [nameof(DisplayOrientation.PortraitFlipped)] = (byte)DisplayOrientation.PortraitFlipped,
            [nameof(DisplayOrientation.LandscapeFlipped)] = (byte)DisplayOrientation.LandscapeFlipped,
            [nameof(DisplayOrientation.Invalid)] = (byte)DisplayOrientation.Invalid,
        };

        // Enum.TryParse matches whole member names only, so "Portrait" parses to Portrait and
        // never to PortraitFlipped or any other longer name.
        return new ProfileTypeInfo(
            true,
            ProfileTypeInfo.GetEnumNames<DisplayOrientation>(),
            valueMap,
            stringValue => Enum.TryParse(stringValue, true, out DisplayOrientation value) ? value : null);
    }

    /// <summary>
    /// Builds the enum-backed form for the largest byte map in this group: 42 named position
    /// formats plus Invalid.
    /// </summary>
    private static ProfileTypeInfo CreateDisplayPositionInfo()
    {
        // Keys such as "IndiaZoneIIA" and "IndiaZoneIIIA" differ in their letters, not only in
        // case, so the ignore-case comparer keeps them apart. Two keys would collide only if they
        // differed in case alone. No pair here does, so no entry replaces another.
        var valueMap = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
        {
            [nameof(DisplayPosition.Degree)] = (byte)DisplayPosition.Degree,
            [nameof(DisplayPosition.DegreeMinute)] = (byte)DisplayPosition.DegreeMinute,
            [nameof(DisplayPosition.DegreeMinuteSecond)] = (byte)DisplayPosition.DegreeMinuteSecond,
            [nameof(DisplayPosition.AustrianGrid)] = (byte)DisplayPosition.AustrianGrid,
            [nameof(DisplayPosition.BritishGrid)] = (byte)DisplayPosition.BritishGrid,
            [nameof(DisplayPosition.DutchGrid)] = (byte)DisplayPosition.DutchGrid,
            [nameof(DisplayPosition.HungarianGrid)] = (byte)DisplayPosition.HungarianGrid,
            [nameof(DisplayPosition.FinnishGrid)] = (byte)DisplayPosition.FinnishGrid,
            [nameof(DisplayPosition.GermanGrid)] = (byte)DisplayPosition.GermanGrid,
            [nameof(DisplayPosition.IcelandicGrid)] = (byte)DisplayPosition.IcelandicGrid,
            [nameof(DisplayPosition.IndonesianEquatorial)] = (byte)DisplayPosition.IndonesianEquatorial,
            [nameof(DisplayPosition.IndonesianIrian)] = (byte)DisplayPosition.IndonesianIrian,
            [nameof(DisplayPosition.IndonesianSouthern)] = (byte)DisplayPosition.IndonesianSouthern,
            [nameof(DisplayPosition.IndiaZone0)] = (byte)DisplayPosition.IndiaZone0,
            [nameof(DisplayPosition.IndiaZoneIA)] = (byte)DisplayPosition.IndiaZoneIA,
            [nameof(DisplayPosition.IndiaZoneIB)] = (byte)DisplayPosition.IndiaZoneIB,
            [nameof(DisplayPosition.IndiaZoneIIA)] = (byte)DisplayPosition.IndiaZoneIIA,
            [nameof(DisplayPosition.IndiaZoneIIB)] = (byte)DisplayPosition.IndiaZoneIIB,
            [nameof(DisplayPosition.IndiaZoneIIIA)] = (byte)DisplayPosition.IndiaZoneIIIA,
            [nameof(DisplayPosition.IndiaZoneIIIB)] = (byte)DisplayPosition.IndiaZoneIIIB,
            [nameof(DisplayPosition.IndiaZoneIVA)] = (byte)DisplayPosition.IndiaZoneIVA,
            [nameof(DisplayPosition.IndiaZoneIVB)] = (byte)DisplayPosition.IndiaZoneIVB,
            [nameof(DisplayPosition.IrishTransverse)] = (byte)DisplayPosition.IrishTransverse,
            [nameof(DisplayPosition.IrishGrid)] = (byte)DisplayPosition.IrishGrid,
            [nameof(DisplayPosition.Loran)] = (byte)DisplayPosition.Loran,
            [nameof(DisplayPosition.MaidenheadGrid)] = (byte)DisplayPosition.MaidenheadGrid,
            [nameof(DisplayPosition.MgrsGrid)] = (byte)DisplayPosition.MgrsGrid,
            [nameof(DisplayPosition.NewZealandGrid)] = (byte)DisplayPosition.NewZealandGrid,
            [nameof(DisplayPosition.NewZealandTransverse)] = (byte)DisplayPosition.NewZealandTransverse,
            [nameof(DisplayPosition.QatarGrid)] = (byte)DisplayPosition.QatarGrid,
            [nameof(DisplayPosition.ModifiedSwedishGrid)] = (byte)DisplayPosition.ModifiedSwedishGrid,
            [nameof(DisplayPosition.SwedishGrid)] = (byte)DisplayPosition.SwedishGrid,
            [nameof(DisplayPosition.SouthAfricanGrid)] = (byte)DisplayPosition.SouthAfricanGrid,
            [nameof(DisplayPosition.SwissGrid)] = (byte)DisplayPosition.SwissGrid,
            [nameof(DisplayPosition.TaiwanGrid)] = (byte)DisplayPosition.TaiwanGrid,
            [nameof(DisplayPosition.UnitedStatesGrid)] = (byte)DisplayPosition.UnitedStatesGrid,
            [nameof(DisplayPosition.UtmUpsGrid)] = (byte)DisplayPosition.UtmUpsGrid,
            [nameof(DisplayPosition.WestMalayan)] = (byte)DisplayPosition.WestMalayan,
            [nameof(DisplayPosition.BorneoRso)] = (byte)DisplayPosition.BorneoRso,
            [nameof(DisplayPosition.EstonianGrid)] = (byte)DisplayPosition.EstonianGrid,
            [nameof(DisplayPosition.LatvianGrid)] = (byte)DisplayPosition.LatvianGrid,
            [nameof(DisplayPosition.SwedishRef99Grid)] = (byte)DisplayPosition.SwedishRef99Grid,
            [nameof(DisplayPosition.Invalid)] = (byte)DisplayPosition.Invalid,
        };

        // Numeric strings parse here as well: "0" yields the DisplayPosition with value 0, which
        // valueMap could reach only through that member's name.
        return new ProfileTypeInfo(
            true,
            ProfileTypeInfo.GetEnumNames<DisplayPosition>(),
            valueMap,
            stringValue => Enum.TryParse(stringValue, true, out DisplayPosition value) ? value : null);
    }

    /// <summary>
    /// Builds the enum-backed form for DisplayPower: Watts and PercentFtp plus Invalid, each boxed
    /// as byte.
    /// </summary>
    private static ProfileTypeInfo CreateDisplayPowerInfo()
    {
        // "percentftp" finds the PercentFtp entry through the comparer. Text such as "Percent Ftp"
        // or "%FTP" is not a key.
        var valueMap = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
        {
            [nameof(DisplayPower.Watts)] = (byte)DisplayPower.Watts,
            [nameof(DisplayPower.PercentFtp)] = (byte)DisplayPower.PercentFtp,
            [nameof(DisplayPower.Invalid)] = (byte)DisplayPower.Invalid,
        };

        // The parser and valueMap accept the same member names in any case. They differ in what
        // they return: a boxed DisplayPower from the parser and a boxed byte from the map.
        return new ProfileTypeInfo(
            true,
            ProfileTypeInfo.GetEnumNames<DisplayPower>(),
            valueMap,
            stringValue => Enum.TryParse(stringValue, true, out DisplayPower value) ? value : null);
    }

    /// <summary>
    /// Builds the enum-backed form for DiveAlarmType: Depth, Time and Speed plus Invalid, with byte
    /// values.
    /// </summary>
    private static ProfileTypeInfo CreateDiveAlarmTypeInfo()
    {
        // Key text is independent of other types that share a word: the "Time" key here and the
        // TimeAlert entry in DiveAlert live in separate dictionaries, so neither affects the
        // other.
        var valueMap = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
        {
            [nameof(DiveAlarmType.Depth)] = (byte)DiveAlarmType.Depth,
            [nameof(DiveAlarmType.Time)] = (byte)DiveAlarmType.Time,
            [nameof(DiveAlarmType.Speed)] = (byte)DiveAlarmType.Speed,
            [nameof(DiveAlarmType.Invalid)] = (byte)DiveAlarmType.Invalid,
        };

        return new ProfileTypeInfo(
            true,
            ProfileTypeInfo.GetEnumNames<DiveAlarmType>(),
            valueMap,
            stringValue => Enum.TryParse(stringValue, true, out DiveAlarmType value) ? value : null);
    }

    /// <summary>
    /// Builds the enum-backed form for DiveAlert: 39 named alerts plus Invalid, each boxed as byte.
    /// </summary>
    private static ProfileTypeInfo CreateDiveAlertInfo()
    {
        // Some names here also appear in Event, such as BatteryLow and TankBatteryLow. Each
        // factory builds its own dictionary, so the same text maps to each type's own number
        // without clashing.
        var valueMap = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
        {
            [nameof(DiveAlert.NdlReached)] = (byte)DiveAlert.NdlReached,
            [nameof(DiveAlert.GasSwitchPrompted)] = (byte)DiveAlert.GasSwitchPrompted,
            [nameof(DiveAlert.NearSurface)] = (byte)DiveAlert.NearSurface,
            [nameof(DiveAlert.ApproachingNdl)] = (byte)DiveAlert.ApproachingNdl,
            [nameof(DiveAlert.Po2Warn)] = (byte)DiveAlert.Po2Warn,
            [nameof(DiveAlert.Po2CritHigh)] = (byte)DiveAlert.Po2CritHigh,
            [nameof(DiveAlert.Po2CritLow)] = (byte)DiveAlert.Po2CritLow,
            [nameof(DiveAlert.TimeAlert)] = (byte)DiveAlert.TimeAlert,
            [nameof(DiveAlert.DepthAlert)] = (byte)DiveAlert.DepthAlert,
            [nameof(DiveAlert.DecoCeilingBroken)] = (byte)DiveAlert.DecoCeilingBroken,
            [nameof(DiveAlert.DecoComplete)] = (byte)DiveAlert.DecoComplete,
            [nameof(DiveAlert.SafetyStopBroken)] = (byte)DiveAlert.SafetyStopBroken,
            [nameof(DiveAlert.SafetyStopComplete)] = (byte)DiveAlert.SafetyStopComplete,
            [nameof(DiveAlert.CnsWarning)] = (byte)DiveAlert.CnsWarning,
            [nameof(DiveAlert.CnsCritical)] = (byte)DiveAlert.CnsCritical,
            [nameof(DiveAlert.OtuWarning)] = (byte)DiveAlert.OtuWarning,
            [nameof(DiveAlert.OtuCritical)] = (byte)DiveAlert.OtuCritical,
            [nameof(DiveAlert.AscentCritical)] = (byte)DiveAlert.AscentCritical,
            [nameof(DiveAlert.AlertDismissedByKey)] = (byte)DiveAlert.AlertDismissedByKey,
            [nameof(DiveAlert.AlertDismissedByTimeout)] = (byte)DiveAlert.AlertDismissedByTimeout,
            [nameof(DiveAlert.BatteryLow)] = (byte)DiveAlert.BatteryLow,
            [nameof(DiveAlert.BatteryCritical)] = (byte)DiveAlert.BatteryCritical,
            [nameof(DiveAlert.SafetyStopStarted)] = (byte)DiveAlert.SafetyStopStarted,
            [nameof(DiveAlert.ApproachingFirstDecoStop)] = (byte)DiveAlert.ApproachingFirstDecoStop,
            [nameof(DiveAlert.SetpointSwitchAutoLow)] = (byte)DiveAlert.SetpointSwitchAutoLow,
            [nameof(DiveAlert.SetpointSwitchAutoHigh)] = (byte)DiveAlert.SetpointSwitchAutoHigh,
            [nameof(DiveAlert.SetpointSwitchManualLow)] = (byte)DiveAlert.SetpointSwitchManualLow,
            [nameof(DiveAlert.SetpointSwitchManualHigh)] = (byte)DiveAlert.SetpointSwitchManualHigh,
            [nameof(DiveAlert.AutoSetpointSwitchIgnored)] = (byte)DiveAlert.AutoSetpointSwitchIgnored,
            [nameof(DiveAlert.SwitchedToOpenCircuit)] = (byte)DiveAlert.SwitchedToOpenCircuit,
            [nameof(DiveAlert.SwitchedToClosedCircuit)] = (byte)DiveAlert.SwitchedToClosedCircuit,
            [nameof(DiveAlert.TankBatteryLow)] = (byte)DiveAlert.TankBatteryLow,
            [nameof(DiveAlert.Po2CcrDilLow)] = (byte)DiveAlert.Po2CcrDilLow,
            [nameof(DiveAlert.DecoStopCleared)] = (byte)DiveAlert.DecoStopCleared,
            [nameof(DiveAlert.ApneaNeutralBuoyancy)] = (byte)DiveAlert.ApneaNeutralBuoyancy,
            [nameof(DiveAlert.ApneaTargetDepth)] = (byte)DiveAlert.ApneaTargetDepth,
            [nameof(DiveAlert.ApneaSurface)] = (byte)DiveAlert.ApneaSurface,
            [nameof(DiveAlert.ApneaHighSpeed)] = (byte)DiveAlert.ApneaHighSpeed,
            [nameof(DiveAlert.ApneaLowSpeed)] = (byte)DiveAlert.ApneaLowSpeed,
            [nameof(DiveAlert.Invalid)] = (byte)DiveAlert.Invalid,
        };

        // The parser returns a boxed DiveAlert. A caller comparing it with the byte from valueMap
        // must convert one side first, because Equals on the two boxes returns false.
        return new ProfileTypeInfo(
            true,
            ProfileTypeInfo.GetEnumNames<DiveAlert>(),
            valueMap,
            stringValue => Enum.TryParse(stringValue, true, out DiveAlert value) ? value : null);
    }

    /// <summary>
    /// Builds the enum-backed form for DiveBacklightMode: AtDepth and AlwaysOn plus Invalid, with
    /// byte values.
    /// </summary>
    private static ProfileTypeInfo CreateDiveBacklightModeInfo()
    {
        var valueMap = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
        {
            [nameof(DiveBacklightMode.AtDepth)] = (byte)DiveBacklightMode.AtDepth,
            [nameof(DiveBacklightMode.AlwaysOn)] = (byte)DiveBacklightMode.AlwaysOn,
            [nameof(DiveBacklightMode.Invalid)] = (byte)DiveBacklightMode.Invalid,
        };

        // Enum.TryParse with ignoreCase set to true turns "alwayson" into AlwaysOn. A name that is
        // not in the enum makes it return false, and the lambda then yields null.
        return new ProfileTypeInfo(
            true,
            ProfileTypeInfo.GetEnumNames<DiveBacklightMode>(),
            valueMap,
            stringValue => Enum.TryParse(stringValue, true, out DiveBacklightMode value) ? value : null);
    }

    /// <summary>
    /// Builds the enum-backed form for DiveGasMode: OpenCircuit and ClosedCircuitDiluent plus
    /// Invalid, each boxed as byte.
    /// </summary>
    private static ProfileTypeInfo CreateDiveGasModeInfo()
    {
        var valueMap = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
        {
            [nameof(DiveGasMode.OpenCircuit)] = (byte)DiveGasMode.OpenCircuit,
            [nameof(DiveGasMode.ClosedCircuitDiluent)] = (byte)DiveGasMode.ClosedCircuitDiluent,
            [nameof(DiveGasMode.Invalid)] = (byte)DiveGasMode.Invalid,
        };

        // Because names come from GetEnumNames<DiveGasMode>(), renaming a member in the enum
        // changes the name reported for its number. The nameof keys in valueMap follow that rename
        // at compile time.
        return new ProfileTypeInfo(
            true,
            ProfileTypeInfo.GetEnumNames<DiveGasMode>(),
            valueMap,
            stringValue => Enum.TryParse(stringValue, true, out DiveGasMode value) ? value : null);
    }

    /// <summary>
    /// Builds the enum-backed form for DiveGasStatus: Disabled, Enabled and BackupOnly plus
    /// Invalid, with byte values.
    /// </summary>
    private static ProfileTypeInfo CreateDiveGasStatusInfo()
    {
        // "backuponly" finds the BackupOnly entry through the comparer. A repeated key in this
        // initializer would replace the earlier entry instead of throwing.
        var valueMap = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
        {
            [nameof(DiveGasStatus.Disabled)] = (byte)DiveGasStatus.Disabled,
            [nameof(DiveGasStatus.Enabled)] = (byte)DiveGasStatus.Enabled,
            [nameof(DiveGasStatus.BackupOnly)] = (byte)DiveGasStatus.BackupOnly,
            [nameof(DiveGasStatus.Invalid)] = (byte)DiveGasStatus.Invalid,
        };

        return new ProfileTypeInfo(
            true,
            ProfileTypeInfo.GetEnumNames<DiveGasStatus>(),
            valueMap,
            stringValue => Enum.TryParse(stringValue, true, out DiveGasStatus value) ? value : null);
    }

    /// <summary>
    /// Builds the smallest hand-listed type: one exercise at 0 and Invalid at 65535. Values are
    /// boxed as ushort.
    /// </summary>
    private static ProfileTypeInfo CreateEllipticalExerciseNameInfo()
    {
        // Every number other than 0 and 65535 has no name in this map. A new exercise needs a
        // literal key here and a matching valueMap entry.
        var nameMap = new Dictionary<int, string>
        {
            [0] = nameof(EllipticalExerciseName.Elliptical),
            [65535] = nameof(EllipticalExerciseName.Invalid),
        };

        var valueMap = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
        {
            [nameof(EllipticalExerciseName.Elliptical)] = (ushort)EllipticalExerciseName.Elliptical,
            [nameof(EllipticalExerciseName.Invalid)] = (ushort)EllipticalExerciseName.Invalid,
        };

        // The discard parser makes valueMap the only text route, so "Elliptical" in any case
        // resolves and "0" does not.
        return new ProfileTypeInfo(false, nameMap, valueMap, _ => null);
    }

    /// <summary>
    /// Builds the enum-backed form for Event: 46 named events plus Invalid, each boxed as byte.
    /// </summary>
    private static ProfileTypeInfo CreateEventInfo()
    {
        // nameof(Event.DiveAlert) names the Event member, because it is qualified by Event, and
        // yields "DiveAlert". That is the same text as the DiveAlert type's name, but it is a
        // separate key in a separate dictionary.
        var valueMap = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
        {
            [nameof(Event.Timer)] = (byte)Event.Timer,
            [nameof(Event.Workout)] = (byte)Event.Workout,
            [nameof(Event.WorkoutStep)] = (byte)Event.WorkoutStep,
            [nameof(Event.PowerDown)] = (byte)Event.PowerDown,
            [nameof(Event.PowerUp)] = (byte)Event.PowerUp,
            [nameof(Event.OffCourse)] = (byte)Event.OffCourse,
            [nameof(Event.Session)] = (byte)Event.Session,
            [nameof(Event.Lap)] = (byte)Event.Lap,
            [nameof(Event.CoursePoint)] = (byte)Event.CoursePoint,
            [nameof(Event.Battery)] = (byte)Event.Battery,
            [nameof(Event.VirtualPartnerPace)] = (byte)Event.VirtualPartnerPace,
            [nameof(Event.HrHighAlert)] = (byte)Event.HrHighAlert,
            [nameof(Event.HrLowAlert)] = (byte)Event.HrLowAlert,
            [nameof(Event.SpeedHighAlert)] = (byte)Event.SpeedHighAlert,
            [nameof(Event.SpeedLowAlert)] = (byte)Event.SpeedLowAlert,
            [nameof(Event.CadHighAlert)] = (byte)Event.CadHighAlert,
            [nameof(Event.CadLowAlert)] = (byte)Event.CadLowAlert,
            [nameof(Event.PowerHighAlert)] = (byte)Event.PowerHighAlert,
            [nameof(Event.PowerLowAlert)] = (byte)Event.PowerLowAlert,
            [nameof(Event.RecoveryHr)] = (byte)Event.RecoveryHr,
            [nameof(Event.BatteryLow)] = (byte)Event.BatteryLow,
            [nameof(Event.TimeDurationAlert)] = (byte)Event.TimeDurationAlert,
            [nameof(Event.DistanceDurationAlert)] = (byte)Event.DistanceDurationAlert,
            [nameof(Event.CalorieDurationAlert)] = (byte)Event.CalorieDurationAlert,
            [nameof(Event.Activity)] = (byte)Event.Activity,
            [nameof(Event.FitnessEquipment)] = (byte)Event.FitnessEquipment,
            [nameof(Event.Length)] = (byte)Event.Length,
            [nameof(Event.UserMarker)] = (byte)Event.UserMarker,
            [nameof(Event.SportPoint)] = (byte)Event.SportPoint,
            [nameof(Event.Calibration)] = (byte)Event.Calibration,
            [nameof(Event.FrontGearChange)] = (byte)Event.FrontGearChange,
            [nameof(Event.RearGearChange)] = (byte)Event.RearGearChange,
            [nameof(Event.RiderPositionChange)] = (byte)Event.RiderPositionChange,
            [nameof(Event.ElevHighAlert)] = (byte)Event.ElevHighAlert,
            [nameof(Event.ElevLowAlert)] = (byte)Event.ElevLowAlert,
            [nameof(Event.CommTimeout)] = (byte)Event.CommTimeout,
            [nameof(Event.AutoActivityDetect)] = (byte)Event.AutoActivityDetect,
            [nameof(Event.DiveAlert)] = (byte)Event.DiveAlert,
            [nameof(Event.DiveGasSwitched)] = (byte)Event.DiveGasSwitched,
            [nameof(Event.TankPressureReserve)] = (byte)Event.TankPressureReserve,
            [nameof(Event.TankPressureCritical)] = (byte)Event.TankPressureCritical,
            [nameof(Event.TankLost)] = (byte)Event.TankLost,
            [nameof(Event.RadarThreatAlert)] = (byte)Event.RadarThreatAlert,
            [nameof(Event.TankBatteryLow)] = (byte)Event.TankBatteryLow,
            [nameof(Event.TankPodConnected)] = (byte)Event.TankPodConnected,
            [nameof(Event.TankPodDisconnected)] = (byte)Event.TankPodDisconnected,
            [nameof(Event.Invalid)] = (byte)Event.Invalid,
        };

        // Enum.TryParse targets Event, so "DiveAlert" parses to the Event member of that name,
        // never to anything in the DiveAlert type.
        return new ProfileTypeInfo(
            true,
            ProfileTypeInfo.GetEnumNames<Event>(),
            valueMap,
            stringValue => Enum.TryParse(stringValue, true, out Event value) ? value : null);
    }

    /// <summary>
    /// Builds the enum-backed form for EventType: ten named event types plus Invalid, with byte
    /// values.
    /// </summary>
    private static ProfileTypeInfo CreateEventTypeInfo()
    {
        // Keys follow the member spelling exactly, so lookups need "ConsecutiveDepreciated". The
        // text "ConsecutiveDeprecated" matches no key, and the comparer ignores only letter case,
        // not spelling.
        var valueMap = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
        {
            [nameof(EventType.Start)] = (byte)EventType.Start,
            [nameof(EventType.Stop)] = (byte)EventType.Stop,
            [nameof(EventType.ConsecutiveDepreciated)] = (byte)EventType.ConsecutiveDepreciated,
            [nameof(EventType.Marker)] = (byte)EventType.Marker,
            [nameof(EventType.StopAll)] = (byte)EventType.StopAll,
            [nameof(EventType.BeginDepreciated)] = (byte)EventType.BeginDepreciated,
            [nameof(EventType.EndDepreciated)] = (byte)EventType.EndDepreciated,
            [nameof(EventType.EndAllDepreciated)] = (byte)EventType.EndAllDepreciated,
            [nameof(EventType.StopDisable)] = (byte)EventType.StopDisable,
            [nameof(EventType.StopDisableAll)] = (byte)EventType.StopDisableAll,
            [nameof(EventType.Invalid)] = (byte)EventType.Invalid,
        };

        // Enum.TryParse matches the same spelling as the keys, so a name that valueMap rejects
        // because of its spelling also fails here and yields null.
        return new ProfileTypeInfo(
            true,
            ProfileTypeInfo.GetEnumNames<EventType>(),
            valueMap,
            stringValue => Enum.TryParse(stringValue, true, out EventType value) ? value : null);
    }
}
