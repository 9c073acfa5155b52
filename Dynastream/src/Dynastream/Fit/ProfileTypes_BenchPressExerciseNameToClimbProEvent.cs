/*
 * Builds the lookup tables that translate between numeric codes and member names for a set of
 * byte- and ushort-backed enums, with one private factory per enum that returns a ProfileTypeInfo.
 * The factories come in two shapes. Some fill an int-keyed value-to-name dictionary by hand, pass
 * false, and supply a parser that ignores its input and returns null. Others pass true, take their
 * value-to-name data from ProfileTypeInfo.GetEnumNames<T>(), and parse with a case-insensitive
 * Enum.TryParse. Every factory also fills a name-to-value dictionary with OrdinalIgnoreCase keys
 * whose values are the members boxed as byte or ushort. Each call builds fresh dictionaries, so
 * the factories share no state and can run in any order.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Dynastream.Fit;
/// <summary>
/// Implements the Profile ProfileType types class.
/// </summary>
public static partial class ProfileTypes
{
    /// <summary>
    /// Builds hand-written tables for BenchPressExerciseName and passes false with a parser that
    /// returns null for every string, so a name reaches a number for this type only through
    /// nameToValue. Numbers are boxed as ushort, so a caller unboxing an entry must cast to ushort
    /// first: unboxing a boxed ushort straight to int or byte throws InvalidCastException.
    /// </summary>
    private static ProfileTypeInfo CreateBenchPressExerciseNameInfo()
    {
        // Keys are the enum values widened to int. Indexer assignment is used instead of Add, so
        // if two members shared a number, the later line would replace the earlier name instead of
        // throwing, and the last listed name would win for that value.
        var valueToName = new Dictionary<int, string>();
        valueToName[(int)BenchPressExerciseName.AlternatingDumbbellChestPressOnSwissBall] = "AlternatingDumbbellChestPressOnSwissBall";
        valueToName[(int)BenchPressExerciseName.BarbellBenchPress] = "BarbellBenchPress";
        valueToName[(int)BenchPressExerciseName.BarbellBoardBenchPress] = "BarbellBoardBenchPress";
        valueToName[(int)BenchPressExerciseName.BarbellFloorPress] = "BarbellFloorPress";
        valueToName[(int)BenchPressExerciseName.CloseGripBarbellBenchPress] = "CloseGripBarbellBenchPress";
        valueToName[(int)BenchPressExerciseName.DeclineDumbbellBenchPress] = "DeclineDumbbellBenchPress";
        valueToName[(int)BenchPressExerciseName.DumbbellBenchPress] = "DumbbellBenchPress";
        valueToName[(int)BenchPressExerciseName.DumbbellFloorPress] = "DumbbellFloorPress";
        valueToName[(int)BenchPressExerciseName.InclineBarbellBenchPress] = "InclineBarbellBenchPress";
        valueToName[(int)BenchPressExerciseName.InclineDumbbellBenchPress] = "InclineDumbbellBenchPress";
        valueToName[(int)BenchPressExerciseName.InclineSmithMachineBenchPress] = "InclineSmithMachineBenchPress";
        valueToName[(int)BenchPressExerciseName.IsometricBarbellBenchPress] = "IsometricBarbellBenchPress";
        valueToName[(int)BenchPressExerciseName.KettlebellChestPress] = "KettlebellChestPress";
        valueToName[(int)BenchPressExerciseName.NeutralGripDumbbellBenchPress] = "NeutralGripDumbbellBenchPress";
        valueToName[(int)BenchPressExerciseName.NeutralGripDumbbellInclineBenchPress] = "NeutralGripDumbbellInclineBenchPress";
        valueToName[(int)BenchPressExerciseName.OneArmFloorPress] = "OneArmFloorPress";
        valueToName[(int)BenchPressExerciseName.WeightedOneArmFloorPress] = "WeightedOneArmFloorPress";
        valueToName[(int)BenchPressExerciseName.PartialLockout] = "PartialLockout";
        valueToName[(int)BenchPressExerciseName.ReverseGripBarbellBenchPress] = "ReverseGripBarbellBenchPress";
        valueToName[(int)BenchPressExerciseName.ReverseGripInclineBenchPress] = "ReverseGripInclineBenchPress";
        valueToName[(int)BenchPressExerciseName.SingleArmCableChestPress] = "SingleArmCableChestPress";
        valueToName[(int)BenchPressExerciseName.SingleArmDumbbellBenchPress] = "SingleArmDumbbellBenchPress";
        valueToName[(int)BenchPressExerciseName.SmithMachineBenchPress] = "SmithMachineBenchPress";
        valueToName[(int)BenchPressExerciseName.SwissBallDumbbellChestPress] = "SwissBallDumbbellChestPress";
        valueToName[(int)BenchPressExerciseName.TripleStopBarbellBenchPress] = "TripleStopBarbellBenchPress";
        valueToName[(int)BenchPressExerciseName.WideGripBarbellBenchPress] = "WideGripBarbellBenchPress";
        valueToName[(int)BenchPressExerciseName.AlternatingDumbbellChestPress] = "AlternatingDumbbellChestPress";
        // Invalid is mapped like any other member, so decoding the invalid marker yields the name
        // "Invalid" instead of a missed lookup.
        valueToName[(int)BenchPressExerciseName.Invalid] = "Invalid";

        // OrdinalIgnoreCase lets "barbellbenchpress" and "BARBELLBENCHPRESS" hit the same entry.
        // Looking up "dumbbellfloorpress" here, widening the boxed ushort to int, then reading
        // valueToName returns "DumbbellFloorPress", which normalises the caller's casing. Two
        // names that differ only in case would collapse into one key.
        var nameToValue = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        nameToValue["AlternatingDumbbellChestPressOnSwissBall"] = (ushort)BenchPressExerciseName.AlternatingDumbbellChestPressOnSwissBall;
        nameToValue["BarbellBenchPress"] = (ushort)BenchPressExerciseName.BarbellBenchPress;
        nameToValue["BarbellBoardBenchPress"] = (ushort)BenchPressExerciseName.BarbellBoardBenchPress;
        nameToValue["BarbellFloorPress"] = (ushort)BenchPressExerciseName.BarbellFloorPress;
        nameToValue["CloseGripBarbellBenchPress"] = (ushort)BenchPressExerciseName.CloseGripBarbellBenchPress;
        nameToValue["DeclineDumbbellBenchPress"] = (ushort)BenchPressExerciseName.DeclineDumbbellBenchPress;
        nameToValue["DumbbellBenchPress"] = (ushort)BenchPressExerciseName.DumbbellBenchPress;
        nameToValue["DumbbellFloorPress"] = (ushort)BenchPressExerciseName.DumbbellFloorPress;
        nameToValue["InclineBarbellBenchPress"] = (ushort)BenchPressExerciseName.InclineBarbellBenchPress;
        nameToValue["InclineDumbbellBenchPress"] = (ushort)BenchPressExerciseName.InclineDumbbellBenchPress;
        nameToValue["InclineSmithMachineBenchPress"] = (ushort)BenchPressExerciseName.InclineSmithMachineBenchPress;
        nameToValue["IsometricBarbellBenchPress"] = (ushort)BenchPressExerciseName.IsometricBarbellBenchPress;
        nameToValue["KettlebellChestPress"] = (ushort)BenchPressExerciseName.KettlebellChestPress;
        nameToValue["NeutralGripDumbbellBenchPress"] = (ushort)BenchPressExerciseName.NeutralGripDumbbellBenchPress;
        nameToValue["NeutralGripDumbbellInclineBenchPress"] = (ushort)BenchPressExerciseName.NeutralGripDumbbellInclineBenchPress;
        nameToValue["OneArmFloorPress"] = (ushort)BenchPressExerciseName.OneArmFloorPress;
        nameToValue["WeightedOneArmFloorPress"] = (ushort)BenchPressExerciseName.WeightedOneArmFloorPress;
        nameToValue["PartialLockout"] = (ushort)BenchPressExerciseName.PartialLockout;
        nameToValue["ReverseGripBarbellBenchPress"] = (ushort)BenchPressExerciseName.ReverseGripBarbellBenchPress;
        nameToValue["ReverseGripInclineBenchPress"] = (ushort)BenchPressExerciseName.ReverseGripInclineBenchPress;
        nameToValue["SingleArmCableChestPress"] = (ushort)BenchPressExerciseName.SingleArmCableChestPress;
        nameToValue["SingleArmDumbbellBenchPress"] = (ushort)BenchPressExerciseName.SingleArmDumbbellBenchPress;
        nameToValue["SmithMachineBenchPress"] = (ushort)BenchPressExerciseName.SmithMachineBenchPress;
        nameToValue["SwissBallDumbbellChestPress"] = (ushort)BenchPressExerciseName.SwissBallDumbbellChestPress;
        nameToValue["TripleStopBarbellBenchPress"] = (ushort)BenchPressExerciseName.TripleStopBarbellBenchPress;
        nameToValue["WideGripBarbellBenchPress"] = (ushort)BenchPressExerciseName.WideGripBarbellBenchPress;
        nameToValue["AlternatingDumbbellChestPress"] = (ushort)BenchPressExerciseName.AlternatingDumbbellChestPress;
        nameToValue["Invalid"] = (ushort)BenchPressExerciseName.Invalid;

        // The lambda discards its argument, so any input, including a valid member name or a digit
        // string, gives null from this parser.
        return new ProfileTypeInfo(false, valueToName, nameToValue, (_s) => null);
    }

    /// <summary>
    /// Uses the same hand-built, ushort-boxed shape as the bench-press table, with only Bike, Ride
    /// and Sprint plus Invalid. Any ushort code that matches none of them finds no name in
    /// valueToName.
    /// </summary>
    private static ProfileTypeInfo CreateBikeExerciseNameInfo()
    {
        // The int keys must be taken from the same members that nameToValue lists below. Nothing
        // here checks that the two lists agree.
        var valueToName = new Dictionary<int, string>();
        valueToName[(int)BikeExerciseName.Bike] = "Bike";
        valueToName[(int)BikeExerciseName.Ride] = "Ride";
        valueToName[(int)BikeExerciseName.Sprint] = "Sprint";
        valueToName[(int)BikeExerciseName.Invalid] = "Invalid";

        // Lookup ignores case, so "sprint" returns the boxed ushort for BikeExerciseName.Sprint.
        var nameToValue = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        nameToValue["Bike"] = (ushort)BikeExerciseName.Bike;
        nameToValue["Ride"] = (ushort)BikeExerciseName.Ride;
        nameToValue["Sprint"] = (ushort)BikeExerciseName.Sprint;
        nameToValue["Invalid"] = (ushort)BikeExerciseName.Invalid;

        // Passes false with a null-returning parser, as the other hand-built tables do.
        return new ProfileTypeInfo(false, valueToName, nameToValue, (_s) => null);
    }

    /// <summary>
    /// Takes the hand-built, false-and-null-parser shape even though its numbers are boxed as byte,
    /// so that shape is not limited to ushort types. Manual, Auto and Invalid are the only names
    /// this factory maps.
    /// </summary>
    private static ProfileTypeInfo CreateBikeLightBeamAngleModeInfo()
    {
        var valueToName = new Dictionary<int, string>();
        valueToName[(int)BikeLightBeamAngleMode.Manual] = "Manual";
        valueToName[(int)BikeLightBeamAngleMode.Auto] = "Auto";
        valueToName[(int)BikeLightBeamAngleMode.Invalid] = "Invalid";

        // Values are boxed as byte here, so code that reads them back must unbox to byte, not to
        // ushort or int.
        var nameToValue = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        nameToValue["Manual"] = (byte)BikeLightBeamAngleMode.Manual;
        nameToValue["Auto"] = (byte)BikeLightBeamAngleMode.Auto;
        nameToValue["Invalid"] = (byte)BikeLightBeamAngleMode.Invalid;

        return new ProfileTypeInfo(false, valueToName, nameToValue, (_s) => null);
    }

    /// <summary>
    /// Uses the second shape: it passes true, takes the value-to-name side from
    /// ProfileTypeInfo.GetEnumNames&lt;BikeLightNetworkConfigType&gt;() instead of a hand-written
    /// table, and parses through Enum.TryParse. The name-to-value entries are still written out
    /// line by line and boxed as byte.
    /// </summary>
    private static ProfileTypeInfo CreateBikeLightNetworkConfigTypeInfo()
    {
        // The case-insensitive comparer lets "highvisibility" return the boxed byte for
        // HighVisibility.
        var nameToValue = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        nameToValue["Auto"] = (byte)BikeLightNetworkConfigType.Auto;
        nameToValue["Individual"] = (byte)BikeLightNetworkConfigType.Individual;
        nameToValue["HighVisibility"] = (byte)BikeLightNetworkConfigType.HighVisibility;
        nameToValue["Trail"] = (byte)BikeLightNetworkConfigType.Trail;
        nameToValue["Invalid"] = (byte)BikeLightNetworkConfigType.Invalid;

        // Enum.TryParse with ignoreCase true accepts "trail" or "TRAIL". It also succeeds on a
        // digit string even when no member has that number, because it converts digits without
        // checking that the value is defined. On success the result is a boxed
        // BikeLightNetworkConfigType, not a boxed byte like the dictionary values, so code
        // comparing the two must convert one side.
        return new ProfileTypeInfo(true, ProfileTypeInfo.GetEnumNames<BikeLightNetworkConfigType>(), nameToValue, (s) =>
        {
            var success = Enum.TryParse(typeof(BikeLightNetworkConfigType), s, true, out var enumValue);
            // On failure the ternary returns null whatever TryParse left in enumValue, so the
            // caller sees either a parsed member or null.
            return success ? enumValue : null;
        });
    }

    /// <summary>
    /// The smallest hand-built table: one member, Bike, plus Invalid, both boxed as ushort. "Bike"
    /// is also a key in the bike exercise table, but each factory builds its own dictionaries, so
    /// the two never collide.
    /// </summary>
    private static ProfileTypeInfo CreateBikeOutdoorExerciseNameInfo()
    {
        var valueToName = new Dictionary<int, string>();
        valueToName[(int)BikeOutdoorExerciseName.Bike] = "Bike";
        valueToName[(int)BikeOutdoorExerciseName.Invalid] = "Invalid";

        var nameToValue = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        nameToValue["Bike"] = (ushort)BikeOutdoorExerciseName.Bike;
        nameToValue["Invalid"] = (ushort)BikeOutdoorExerciseName.Invalid;

        return new ProfileTypeInfo(false, valueToName, nameToValue, (_s) => null);
    }

    /// <summary>
    /// Hand-built, byte-boxed table for BleDeviceType. A byte read from data must be widened to int
    /// before the valueToName lookup; for example, the byte equal to BikePower becomes that int key
    /// and yields "BikePower".
    /// </summary>
    private static ProfileTypeInfo CreateBleDeviceTypeInfo()
    {
        // These entries and the nameToValue entries below list the same members in the same order,
        // so each name round-trips to its own number and back.
        var valueToName = new Dictionary<int, string>();
        valueToName[(int)BleDeviceType.ConnectedGps] = "ConnectedGps";
        valueToName[(int)BleDeviceType.HeartRate] = "HeartRate";
        valueToName[(int)BleDeviceType.BikePower] = "BikePower";
        valueToName[(int)BleDeviceType.BikeSpeedCadence] = "BikeSpeedCadence";
        valueToName[(int)BleDeviceType.BikeSpeed] = "BikeSpeed";
        valueToName[(int)BleDeviceType.BikeCadence] = "BikeCadence";
        valueToName[(int)BleDeviceType.Footpod] = "Footpod";
        valueToName[(int)BleDeviceType.BikeTrainer] = "BikeTrainer";
        valueToName[(int)BleDeviceType.Invalid] = "Invalid";

        // Values are boxed as byte, the same width the BleDeviceType members are cast to
        // throughout this factory.
        var nameToValue = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        nameToValue["ConnectedGps"] = (byte)BleDeviceType.ConnectedGps;
        nameToValue["HeartRate"] = (byte)BleDeviceType.HeartRate;
        nameToValue["BikePower"] = (byte)BleDeviceType.BikePower;
        nameToValue["BikeSpeedCadence"] = (byte)BleDeviceType.BikeSpeedCadence;
        nameToValue["BikeSpeed"] = (byte)BleDeviceType.BikeSpeed;
        nameToValue["BikeCadence"] = (byte)BleDeviceType.BikeCadence;
        nameToValue["Footpod"] = (byte)BleDeviceType.Footpod;
        nameToValue["BikeTrainer"] = (byte)BleDeviceType.BikeTrainer;
        nameToValue["Invalid"] = (byte)BleDeviceType.Invalid;

        // Passes false with the null parser, so only exact names, ignoring case, convert to
        // numbers for this type.
        return new ProfileTypeInfo(false, valueToName, nameToValue, (_s) => null);
    }

    /// <summary>
    /// Enum-backed table with a long hand-written name-to-value list. That list must be kept in
    /// step with BodyLocation by hand: a member without a line here is absent from nameToValue,
    /// though the TryParse-based parser can still resolve its name.
    /// </summary>
    private static ProfileTypeInfo CreateBodyLocationInfo()
    {
        // Left and right variants are separate keys, so "leftquad" and "rightquad" return
        // different boxed bytes.
        var nameToValue = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        nameToValue["LeftLeg"] = (byte)BodyLocation.LeftLeg;
        nameToValue["LeftCalf"] = (byte)BodyLocation.LeftCalf;
        nameToValue["LeftShin"] = (byte)BodyLocation.LeftShin;
        nameToValue["LeftHamstring"] = (byte)BodyLocation.LeftHamstring;
        nameToValue["LeftQuad"] = (byte)BodyLocation.LeftQuad;
        nameToValue["LeftGlute"] = (byte)BodyLocation.LeftGlute;
        nameToValue["RightLeg"] = (byte)BodyLocation.RightLeg;
        nameToValue["RightCalf"] = (byte)BodyLocation.RightCalf;
        nameToValue["RightShin"] = (byte)BodyLocation.RightShin;
        nameToValue["RightHamstring"] = (byte)BodyLocation.RightHamstring;
        nameToValue["RightQuad"] = (byte)BodyLocation.RightQuad;
        nameToValue["RightGlute"] = (byte)BodyLocation.RightGlute;
        nameToValue["TorsoBack"] = (byte)BodyLocation.TorsoBack;
        nameToValue["LeftLowerBack"] = (byte)BodyLocation.LeftLowerBack;
        nameToValue["LeftUpperBack"] = (byte)BodyLocation.LeftUpperBack;
        nameToValue["RightLowerBack"] = (byte)BodyLocation.RightLowerBack;
        nameToValue["RightUpperBack"] = (byte)BodyLocation.RightUpperBack;
        nameToValue["TorsoFront"] = (byte)BodyLocation.TorsoFront;
        nameToValue["LeftAbdomen"] = (byte)BodyLocation.LeftAbdomen;
        nameToValue["LeftChest"] = (byte)BodyLocation.LeftChest;
        nameToValue["RightAbdomen"] = (byte)BodyLocation.RightAbdomen;
        nameToValue["RightChest"] = (byte)BodyLocation.RightChest;
        nameToValue["LeftArm"] = (byte)BodyLocation.LeftArm;
        nameToValue["LeftShoulder"] = (byte)BodyLocation.LeftShoulder;
        nameToValue["LeftBicep"] = (byte)BodyLocation.LeftBicep;
        nameToValue["LeftTricep"] = (byte)BodyLocation.LeftTricep;
        nameToValue["LeftBrachioradialis"] = (byte)BodyLocation.LeftBrachioradialis;
        nameToValue["LeftForearmExtensors"] = (byte)BodyLocation.LeftForearmExtensors;
        nameToValue["RightArm"] = (byte)BodyLocation.RightArm;
        nameToValue["RightShoulder"] = (byte)BodyLocation.RightShoulder;
        nameToValue["RightBicep"] = (byte)BodyLocation.RightBicep;
        nameToValue["RightTricep"] = (byte)BodyLocation.RightTricep;
        nameToValue["RightBrachioradialis"] = (byte)BodyLocation.RightBrachioradialis;
        nameToValue["RightForearmExtensors"] = (byte)BodyLocation.RightForearmExtensors;
        nameToValue["Neck"] = (byte)BodyLocation.Neck;
        nameToValue["Throat"] = (byte)BodyLocation.Throat;
        nameToValue["WaistMidBack"] = (byte)BodyLocation.WaistMidBack;
        nameToValue["WaistFront"] = (byte)BodyLocation.WaistFront;
        nameToValue["WaistLeft"] = (byte)BodyLocation.WaistLeft;
        nameToValue["WaistRight"] = (byte)BodyLocation.WaistRight;
        nameToValue["Invalid"] = (byte)BodyLocation.Invalid;

        // Parsing ignores case, so "leftquad" resolves to BodyLocation.LeftQuad, while an unlisted
        // name such as "LeftKnee" makes TryParse fail and the lambda return null.
        return new ProfileTypeInfo(true, ProfileTypeInfo.GetEnumNames<BodyLocation>(), nameToValue, (s) =>
        {
            var success = Enum.TryParse(typeof(BodyLocation), s, true, out var enumValue);
            return success ? enumValue : null;
        });
    }

    /// <summary>
    /// Maps the three-state Bool enum, where Invalid sits beside False and True. "false" or "TRUE"
    /// succeeds through either the dictionary or the parser, but the dictionary gives a boxed byte
    /// and the parser a boxed Bool.
    /// </summary>
    private static ProfileTypeInfo CreateBoolInfo()
    {
        // "False" is an ordinary string key here and has no link to the C# literal false, so its
        // value is whatever byte Bool.False holds.
        var nameToValue = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        nameToValue["False"] = (byte)Bool.False;
        nameToValue["True"] = (byte)Bool.True;
        nameToValue["Invalid"] = (byte)Bool.Invalid;

        // Uses the true shape: value-to-name data from GetEnumNames<Bool>() and a TryParse-backed
        // parser.
        return new ProfileTypeInfo(true, ProfileTypeInfo.GetEnumNames<Bool>(), nameToValue, (s) =>
        {
            var success = Enum.TryParse(typeof(Bool), s, true, out var enumValue);
            return success ? enumValue : null;
        });
    }

    /// <summary>
    /// Enum-backed table for BpStatus with NoError, four Error members and Invalid, all boxed as
    /// byte.
    /// </summary>
    private static ProfileTypeInfo CreateBpStatusInfo()
    {
        // Each Error name is a separate key, so the name a caller passes picks the exact status
        // code with no prefix matching. "error" alone finds nothing.
        var nameToValue = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        nameToValue["NoError"] = (byte)BpStatus.NoError;
        nameToValue["ErrorIncompleteData"] = (byte)BpStatus.ErrorIncompleteData;
        nameToValue["ErrorNoMeasurement"] = (byte)BpStatus.ErrorNoMeasurement;
        nameToValue["ErrorDataOutOfRange"] = (byte)BpStatus.ErrorDataOutOfRange;
        nameToValue["ErrorIrregularHeartRate"] = (byte)BpStatus.ErrorIrregularHeartRate;
        nameToValue["Invalid"] = (byte)BpStatus.Invalid;

        // The parser behaves like the dictionary on member names but also accepts digit strings,
        // which the dictionary does not.
        return new ProfileTypeInfo(true, ProfileTypeInfo.GetEnumNames<BpStatus>(), nameToValue, (s) =>
        {
            var success = Enum.TryParse(typeof(BpStatus), s, true, out var enumValue);
            return success ? enumValue : null;
        });
    }

    /// <summary>
    /// The leading underscore on names such as _3WayCalfRaise is part of both the identifier and
    /// the string keys. So "_3waycalfraise" matches, "3WayCalfRaise" finds nothing in nameToValue,
    /// and decoding returns the underscored form.
    /// </summary>
    private static ProfileTypeInfo CreateCalfRaiseExerciseNameInfo()
    {
        // Weighted and unweighted variants are listed as separate members, so each has its own int
        // key and decodes to its own name.
        var valueToName = new Dictionary<int, string>();
        valueToName[(int)CalfRaiseExerciseName._3WayCalfRaise] = "_3WayCalfRaise";
        valueToName[(int)CalfRaiseExerciseName._3WayWeightedCalfRaise] = "_3WayWeightedCalfRaise";
        valueToName[(int)CalfRaiseExerciseName._3WaySingleLegCalfRaise] = "_3WaySingleLegCalfRaise";
        valueToName[(int)CalfRaiseExerciseName._3WayWeightedSingleLegCalfRaise] = "_3WayWeightedSingleLegCalfRaise";
        valueToName[(int)CalfRaiseExerciseName.DonkeyCalfRaise] = "DonkeyCalfRaise";
        valueToName[(int)CalfRaiseExerciseName.WeightedDonkeyCalfRaise] = "WeightedDonkeyCalfRaise";
        valueToName[(int)CalfRaiseExerciseName.SeatedCalfRaise] = "SeatedCalfRaise";
        valueToName[(int)CalfRaiseExerciseName.WeightedSeatedCalfRaise] = "WeightedSeatedCalfRaise";
        valueToName[(int)CalfRaiseExerciseName.SeatedDumbbellToeRaise] = "SeatedDumbbellToeRaise";
        valueToName[(int)CalfRaiseExerciseName.SingleLegBentKneeCalfRaise] = "SingleLegBentKneeCalfRaise";
        valueToName[(int)CalfRaiseExerciseName.WeightedSingleLegBentKneeCalfRaise] = "WeightedSingleLegBentKneeCalfRaise";
        valueToName[(int)CalfRaiseExerciseName.SingleLegDeclinePushUp] = "SingleLegDeclinePushUp";
        valueToName[(int)CalfRaiseExerciseName.SingleLegDonkeyCalfRaise] = "SingleLegDonkeyCalfRaise";
        valueToName[(int)CalfRaiseExerciseName.WeightedSingleLegDonkeyCalfRaise] = "WeightedSingleLegDonkeyCalfRaise";
        valueToName[(int)CalfRaiseExerciseName.SingleLegHipRaiseWithKneeHold] = "SingleLegHipRaiseWithKneeHold";
        valueToName[(int)CalfRaiseExerciseName.SingleLegStandingCalfRaise] = "SingleLegStandingCalfRaise";
        valueToName[(int)CalfRaiseExerciseName.SingleLegStandingDumbbellCalfRaise] = "SingleLegStandingDumbbellCalfRaise";
        valueToName[(int)CalfRaiseExerciseName.StandingBarbellCalfRaise] = "StandingBarbellCalfRaise";
        valueToName[(int)CalfRaiseExerciseName.StandingCalfRaise] = "StandingCalfRaise";
        valueToName[(int)CalfRaiseExerciseName.WeightedStandingCalfRaise] = "WeightedStandingCalfRaise";
        valueToName[(int)CalfRaiseExerciseName.StandingDumbbellCalfRaise] = "StandingDumbbellCalfRaise";
        valueToName[(int)CalfRaiseExerciseName.Invalid] = "Invalid";

        // The keys must keep the same underscored spelling as valueToName above, or a name decoded
        // from a number could not be looked up again.
        var nameToValue = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        nameToValue["_3WayCalfRaise"] = (ushort)CalfRaiseExerciseName._3WayCalfRaise;
        nameToValue["_3WayWeightedCalfRaise"] = (ushort)CalfRaiseExerciseName._3WayWeightedCalfRaise;
        nameToValue["_3WaySingleLegCalfRaise"] = (ushort)CalfRaiseExerciseName._3WaySingleLegCalfRaise;
        nameToValue["_3WayWeightedSingleLegCalfRaise"] = (ushort)CalfRaiseExerciseName._3WayWeightedSingleLegCalfRaise;
        nameToValue["DonkeyCalfRaise"] = (ushort)CalfRaiseExerciseName.DonkeyCalfRaise;
        nameToValue["WeightedDonkeyCalfRaise"] = (ushort)CalfRaiseExerciseName.WeightedDonkeyCalfRaise;
        nameToValue["SeatedCalfRaise"] = (ushort)CalfRaiseExerciseName.SeatedCalfRaise;
        nameToValue["WeightedSeatedCalfRaise"] = (ushort)CalfRaiseExerciseName.WeightedSeatedCalfRaise;
        nameToValue["SeatedDumbbellToeRaise"] = (ushort)CalfRaiseExerciseName.SeatedDumbbellToeRaise;
        nameToValue["SingleLegBentKneeCalfRaise"] = (ushort)CalfRaiseExerciseName.SingleLegBentKneeCalfRaise;
        nameToValue["WeightedSingleLegBentKneeCalfRaise"] = (ushort)CalfRaiseExerciseName.WeightedSingleLegBentKneeCalfRaise;
        nameToValue["SingleLegDeclinePushUp"] = (ushort)CalfRaiseExerciseName.SingleLegDeclinePushUp;
        nameToValue["SingleLegDonkeyCalfRaise"] = (ushort)CalfRaiseExerciseName.SingleLegDonkeyCalfRaise;
        nameToValue["WeightedSingleLegDonkeyCalfRaise"] = (ushort)CalfRaiseExerciseName.WeightedSingleLegDonkeyCalfRaise;
        nameToValue["SingleLegHipRaiseWithKneeHold"] = (ushort)CalfRaiseExerciseName.SingleLegHipRaiseWithKneeHold;
        nameToValue["SingleLegStandingCalfRaise"] = (ushort)CalfRaiseExerciseName.SingleLegStandingCalfRaise;
        nameToValue["SingleLegStandingDumbbellCalfRaise"] = (ushort)CalfRaiseExerciseName.SingleLegStandingDumbbellCalfRaise;
        nameToValue["StandingBarbellCalfRaise"] = (ushort)CalfRaiseExerciseName.StandingBarbellCalfRaise;
        nameToValue["StandingCalfRaise"] = (ushort)CalfRaiseExerciseName.StandingCalfRaise;
        nameToValue["WeightedStandingCalfRaise"] = (ushort)CalfRaiseExerciseName.WeightedStandingCalfRaise;
        nameToValue["StandingDumbbellCalfRaise"] = (ushort)CalfRaiseExerciseName.StandingDumbbellCalfRaise;
        nameToValue["Invalid"] = (ushort)CalfRaiseExerciseName.Invalid;

        // Passes false with the null parser, so strings without the underscore prefix have no
        // fallback route to a number.
        return new ProfileTypeInfo(false, valueToName, nameToValue, (_s) => null);
    }

    /// <summary>
    /// Enum-backed table for CameraEventType. The keys cover start, split, end, pause and resume
    /// names for a first and a second stream, plus PhotoTaken and Invalid, all boxed as byte.
    /// </summary>
    private static ProfileTypeInfo CreateCameraEventTypeInfo()
    {
        // Names such as "VideoSplitStart" and "VideoSplit" are distinct keys, and the comparer
        // matches whole strings, so one never resolves to the other.
        var nameToValue = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        nameToValue["VideoStart"] = (byte)CameraEventType.VideoStart;
        nameToValue["VideoSplit"] = (byte)CameraEventType.VideoSplit;
        nameToValue["VideoEnd"] = (byte)CameraEventType.VideoEnd;
        nameToValue["PhotoTaken"] = (byte)CameraEventType.PhotoTaken;
        nameToValue["VideoSecondStreamStart"] = (byte)CameraEventType.VideoSecondStreamStart;
        nameToValue["VideoSecondStreamSplit"] = (byte)CameraEventType.VideoSecondStreamSplit;
        nameToValue["VideoSecondStreamEnd"] = (byte)CameraEventType.VideoSecondStreamEnd;
        nameToValue["VideoSplitStart"] = (byte)CameraEventType.VideoSplitStart;
        nameToValue["VideoSecondStreamSplitStart"] = (byte)CameraEventType.VideoSecondStreamSplitStart;
        nameToValue["VideoPause"] = (byte)CameraEventType.VideoPause;
        nameToValue["VideoSecondStreamPause"] = (byte)CameraEventType.VideoSecondStreamPause;
        nameToValue["VideoResume"] = (byte)CameraEventType.VideoResume;
        nameToValue["VideoSecondStreamResume"] = (byte)CameraEventType.VideoSecondStreamResume;
        nameToValue["Invalid"] = (byte)CameraEventType.Invalid;

        // A successful parse yields a boxed CameraEventType, and an unknown name yields null.
        return new ProfileTypeInfo(true, ProfileTypeInfo.GetEnumNames<CameraEventType>(), nameToValue, (s) =>
        {
            var success = Enum.TryParse(typeof(CameraEventType), s, true, out var enumValue);
            return success ? enumValue : null;
        });
    }

    /// <summary>
    /// Enum-backed table whose member names carry rotation degrees as text, so
    /// "cameraorientation90" is the case-insensitive key for CameraOrientation90. A bare "90" given
    /// to the parser is read as the number 90, not matched to that member's name.
    /// </summary>
    private static ProfileTypeInfo CreateCameraOrientationTypeInfo()
    {
        // Values are boxed as byte regardless of the degree text in the name.
        var nameToValue = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        nameToValue["CameraOrientation0"] = (byte)CameraOrientationType.CameraOrientation0;
        nameToValue["CameraOrientation90"] = (byte)CameraOrientationType.CameraOrientation90;
        nameToValue["CameraOrientation180"] = (byte)CameraOrientationType.CameraOrientation180;
        nameToValue["CameraOrientation270"] = (byte)CameraOrientationType.CameraOrientation270;
        nameToValue["Invalid"] = (byte)CameraOrientationType.Invalid;

        return new ProfileTypeInfo(true, ProfileTypeInfo.GetEnumNames<CameraOrientationType>(), nameToValue, (s) =>
        {
            var success = Enum.TryParse(typeof(CameraOrientationType), s, true, out var enumValue);
            return success ? enumValue : null;
        });
    }

    /// <summary>
    /// The largest hand-written valueToName table here. It pairs many members with Weighted
    /// variants and has a group of Wheelchair variants, and valueToName and nameToValue must list
    /// the same members because nothing checks that they agree.
    /// </summary>
    private static ProfileTypeInfo CreateCardioExerciseNameInfo()
    {
        // Each line widens a ushort-backed member to int. The value is unchanged, so a ushort read
        // from data can be widened the same way and used as the key.
        var valueToName = new Dictionary<int, string>();
        valueToName[(int)CardioExerciseName.BobAndWeaveCircle] = "BobAndWeaveCircle";
        valueToName[(int)CardioExerciseName.WeightedBobAndWeaveCircle] = "WeightedBobAndWeaveCircle";
        valueToName[(int)CardioExerciseName.CardioCoreCrawl] = "CardioCoreCrawl";
        valueToName[(int)CardioExerciseName.WeightedCardioCoreCrawl] = "WeightedCardioCoreCrawl";
        valueToName[(int)CardioExerciseName.DoubleUnder] = "DoubleUnder";
        valueToName[(int)CardioExerciseName.WeightedDoubleUnder] = "WeightedDoubleUnder";
        valueToName[(int)CardioExerciseName.JumpRope] = "JumpRope";
        valueToName[(int)CardioExerciseName.WeightedJumpRope] = "WeightedJumpRope";
        valueToName[(int)CardioExerciseName.JumpRopeCrossover] = "JumpRopeCrossover";
        valueToName[(int)CardioExerciseName.WeightedJumpRopeCrossover] = "WeightedJumpRopeCrossover";
        valueToName[(int)CardioExerciseName.JumpRopeJog] = "JumpRopeJog";
        valueToName[(int)CardioExerciseName.WeightedJumpRopeJog] = "WeightedJumpRopeJog";
        valueToName[(int)CardioExerciseName.JumpingJacks] = "JumpingJacks";
        valueToName[(int)CardioExerciseName.WeightedJumpingJacks] = "WeightedJumpingJacks";
        valueToName[(int)CardioExerciseName.SkiMoguls] = "SkiMoguls";
        valueToName[(int)CardioExerciseName.WeightedSkiMoguls] = "WeightedSkiMoguls";
        valueToName[(int)CardioExerciseName.SplitJacks] = "SplitJacks";
        valueToName[(int)CardioExerciseName.WeightedSplitJacks] = "WeightedSplitJacks";
        valueToName[(int)CardioExerciseName.SquatJacks] = "SquatJacks";
        valueToName[(int)CardioExerciseName.WeightedSquatJacks] = "WeightedSquatJacks";
        valueToName[(int)CardioExerciseName.TripleUnder] = "TripleUnder";
        valueToName[(int)CardioExerciseName.WeightedTripleUnder] = "WeightedTripleUnder";
        valueToName[(int)CardioExerciseName.Elliptical] = "Elliptical";
        valueToName[(int)CardioExerciseName.Spinning] = "Spinning";
        valueToName[(int)CardioExerciseName.PolePaddleForwardWheelchair] = "PolePaddleForwardWheelchair";
        valueToName[(int)CardioExerciseName.PolePaddleBackwardWheelchair] = "PolePaddleBackwardWheelchair";
        valueToName[(int)CardioExerciseName.PoleHandcycleForwardWheelchair] = "PoleHandcycleForwardWheelchair";
        valueToName[(int)CardioExerciseName.PoleHandcycleBackwardWheelchair] = "PoleHandcycleBackwardWheelchair";
        valueToName[(int)CardioExerciseName.PoleRainbowWheelchair] = "PoleRainbowWheelchair";
        valueToName[(int)CardioExerciseName.DoublePunchForwardWheelchair] = "DoublePunchForwardWheelchair";
        valueToName[(int)CardioExerciseName.DoublePunchDownWheelchair] = "DoublePunchDownWheelchair";
        valueToName[(int)CardioExerciseName.DoublePunchSidewaysWheelchair] = "DoublePunchSidewaysWheelchair";
        valueToName[(int)CardioExerciseName.DoublePunchUpWheelchair] = "DoublePunchUpWheelchair";
        valueToName[(int)CardioExerciseName.SitSkiWheelchair] = "SitSkiWheelchair";
        valueToName[(int)CardioExerciseName.SittingJacksWheelchair] = "SittingJacksWheelchair";
        valueToName[(int)CardioExerciseName.PunchForwardWheelchair] = "PunchForwardWheelchair";
        valueToName[(int)CardioExerciseName.PunchDownWheelchair] = "PunchDownWheelchair";
        valueToName[(int)CardioExerciseName.PunchSidewaysWheelchair] = "PunchSidewaysWheelchair";
        valueToName[(int)CardioExerciseName.PunchUpWheelchair] = "PunchUpWheelchair";
        valueToName[(int)CardioExerciseName.PunchBagWheelchair] = "PunchBagWheelchair";
        valueToName[(int)CardioExerciseName.PoleDdFfUuWheelchair] = "PoleDdFfUuWheelchair";
        valueToName[(int)CardioExerciseName.ButterflyArmsWheelchair] = "ButterflyArmsWheelchair";
        valueToName[(int)CardioExerciseName.Punch] = "Punch";
        valueToName[(int)CardioExerciseName.Invalid] = "Invalid";

        // Names are looked up without regard to case, so "punch" returns the boxed ushort for
        // CardioExerciseName.Punch, not any of the longer Punch…Wheelchair names.
        var nameToValue = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        nameToValue["BobAndWeaveCircle"] = (ushort)CardioExerciseName.BobAndWeaveCircle;
        nameToValue["WeightedBobAndWeaveCircle"] = (ushort)CardioExerciseName.WeightedBobAndWeaveCircle;
        nameToValue["CardioCoreCrawl"] = (ushort)CardioExerciseName.CardioCoreCrawl;
        nameToValue["WeightedCardioCoreCrawl"] = (ushort)CardioExerciseName.WeightedCardioCoreCrawl;
        nameToValue["DoubleUnder"] = (ushort)CardioExerciseName.DoubleUnder;
        nameToValue["WeightedDoubleUnder"] = (ushort)CardioExerciseName.WeightedDoubleUnder;
        nameToValue["JumpRope"] = (ushort)CardioExerciseName.JumpRope;
        nameToValue["WeightedJumpRope"] = (ushort)CardioExerciseName.WeightedJumpRope;
        nameToValue["JumpRopeCrossover"] = (ushort)CardioExerciseName.JumpRopeCrossover;
        nameToValue["WeightedJumpRopeCrossover"] = (ushort)CardioExerciseName.WeightedJumpRopeCrossover;
        nameToValue["JumpRopeJog"] = (ushort)CardioExerciseName.JumpRopeJog;
        nameToValue["WeightedJumpRopeJog"] = (ushort)CardioExerciseName.WeightedJumpRopeJog;
        nameToValue["JumpingJacks"] = (ushort)CardioExerciseName.JumpingJacks;
        nameToValue["WeightedJumpingJacks"] = (ushort)CardioExerciseName.WeightedJumpingJacks;
        nameToValue["SkiMoguls"] = (ushort)CardioExerciseName.SkiMoguls;
        nameToValue["WeightedSkiMoguls"] = (ushort)CardioExerciseName.WeightedSkiMoguls;
        nameToValue["SplitJacks"] = (ushort)CardioExerciseName.SplitJacks;
        nameToValue["WeightedSplitJacks"] = (ushort)CardioExerciseName.WeightedSplitJacks;
        nameToValue["SquatJacks"] = (ushort)CardioExerciseName.SquatJacks;
        nameToValue["WeightedSquatJacks"] = (ushort)CardioExerciseName.WeightedSquatJacks;
        nameToValue["TripleUnder"] = (ushort)CardioExerciseName.TripleUnder;
        nameToValue["WeightedTripleUnder"] = (ushort)CardioExerciseName.WeightedTripleUnder;
        nameToValue["Elliptical"] = (ushort)CardioExerciseName.Elliptical;
        nameToValue["Spinning"] = (ushort)CardioExerciseName.Spinning;
        nameToValue["PolePaddleForwardWheelchair"] = (ushort)CardioExerciseName.PolePaddleForwardWheelchair;
        nameToValue["PolePaddleBackwardWheelchair"] = (ushort)CardioExerciseName.PolePaddleBackwardWheelchair;
        nameToValue["PoleHandcycleForwardWheelchair"] = (ushort)CardioExerciseName.PoleHandcycleForwardWheelchair;
        nameToValue["PoleHandcycleBackwardWheelchair"] = (ushort)CardioExerciseName.PoleHandcycleBackwardWheelchair;
        nameToValue["PoleRainbowWheelchair"] = (ushort)CardioExerciseName.PoleRainbowWheelchair;
        nameToValue["DoublePunchForwardWheelchair"] = (ushort)CardioExerciseName.DoublePunchForwardWheelchair;
        nameToValue["DoublePunchDownWheelchair"] = (ushort)CardioExerciseName.DoublePunchDownWheelchair;
        nameToValue["DoublePunchSidewaysWheelchair"] = (ushort)CardioExerciseName.DoublePunchSidewaysWheelchair;
        nameToValue["DoublePunchUpWheelchair"] = (ushort)CardioExerciseName.DoublePunchUpWheelchair;
        nameToValue["SitSkiWheelchair"] = (ushort)CardioExerciseName.SitSkiWheelchair;
        nameToValue["SittingJacksWheelchair"] = (ushort)CardioExerciseName.SittingJacksWheelchair;
        nameToValue["PunchForwardWheelchair"] = (ushort)CardioExerciseName.PunchForwardWheelchair;
        nameToValue["PunchDownWheelchair"] = (ushort)CardioExerciseName.PunchDownWheelchair;
        nameToValue["PunchSidewaysWheelchair"] = (ushort)CardioExerciseName.PunchSidewaysWheelchair;
        nameToValue["PunchUpWheelchair"] = (ushort)CardioExerciseName.PunchUpWheelchair;
        nameToValue["PunchBagWheelchair"] = (ushort)CardioExerciseName.PunchBagWheelchair;
        nameToValue["PoleDdFfUuWheelchair"] = (ushort)CardioExerciseName.PoleDdFfUuWheelchair;
        nameToValue["ButterflyArmsWheelchair"] = (ushort)CardioExerciseName.ButterflyArmsWheelchair;
        nameToValue["Punch"] = (ushort)CardioExerciseName.Punch;
        nameToValue["Invalid"] = (ushort)CardioExerciseName.Invalid;

        // Passes false with the null parser, matching the other exercise-name tables.
        return new ProfileTypeInfo(false, valueToName, nameToValue, (_s) => null);
    }

    /// <summary>
    /// Hand-built ushort table for CarryExerciseName. FarmersWalk, FarmersWalkOnToes, FarmersCarry
    /// and FarmersCarryOnToes are distinct keys, and only the exact spelling, ignoring case,
    /// decides which number a lookup returns.
    /// </summary>
    private static ProfileTypeInfo CreateCarryExerciseNameInfo()
    {
        // A number that matches none of these members finds no entry in valueToName.
        var valueToName = new Dictionary<int, string>();
        valueToName[(int)CarryExerciseName.BarHolds] = "BarHolds";
        valueToName[(int)CarryExerciseName.FarmersWalk] = "FarmersWalk";
        valueToName[(int)CarryExerciseName.FarmersWalkOnToes] = "FarmersWalkOnToes";
        valueToName[(int)CarryExerciseName.HexDumbbellHold] = "HexDumbbellHold";
        valueToName[(int)CarryExerciseName.OverheadCarry] = "OverheadCarry";
        valueToName[(int)CarryExerciseName.DumbbellWaiterCarry] = "DumbbellWaiterCarry";
        valueToName[(int)CarryExerciseName.FarmersCarryWalkLunge] = "FarmersCarryWalkLunge";
        valueToName[(int)CarryExerciseName.FarmersCarry] = "FarmersCarry";
        valueToName[(int)CarryExerciseName.FarmersCarryOnToes] = "FarmersCarryOnToes";
        valueToName[(int)CarryExerciseName.Invalid] = "Invalid";

        // The comparer ignores case but not spaces or word order, so "farmers walk" or
        // "WalkFarmers" find nothing.
        var nameToValue = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        nameToValue["BarHolds"] = (ushort)CarryExerciseName.BarHolds;
        nameToValue["FarmersWalk"] = (ushort)CarryExerciseName.FarmersWalk;
        nameToValue["FarmersWalkOnToes"] = (ushort)CarryExerciseName.FarmersWalkOnToes;
        nameToValue["HexDumbbellHold"] = (ushort)CarryExerciseName.HexDumbbellHold;
        nameToValue["OverheadCarry"] = (ushort)CarryExerciseName.OverheadCarry;
        nameToValue["DumbbellWaiterCarry"] = (ushort)CarryExerciseName.DumbbellWaiterCarry;
        nameToValue["FarmersCarryWalkLunge"] = (ushort)CarryExerciseName.FarmersCarryWalkLunge;
        nameToValue["FarmersCarry"] = (ushort)CarryExerciseName.FarmersCarry;
        nameToValue["FarmersCarryOnToes"] = (ushort)CarryExerciseName.FarmersCarryOnToes;
        nameToValue["Invalid"] = (ushort)CarryExerciseName.Invalid;

        // The lambda returns null for every input, so this type has no parsing path beyond
        // nameToValue.
        return new ProfileTypeInfo(false, valueToName, nameToValue, (_s) => null);
    }

    /// <summary>
    /// Enum-backed, byte-boxed table with Manual, Automatic and Invalid. "Auto" is not a key here,
    /// unlike the beam-angle table, so "auto" misses in nameToValue, and TryParse also fails on it
    /// because it matches whole names only.
    /// </summary>
    private static ProfileTypeInfo CreateCcrSetpointSwitchModeInfo()
    {
        // Values are boxed as byte, as in every enum-backed factory in this set.
        var nameToValue = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        nameToValue["Manual"] = (byte)CcrSetpointSwitchMode.Manual;
        nameToValue["Automatic"] = (byte)CcrSetpointSwitchMode.Automatic;
        nameToValue["Invalid"] = (byte)CcrSetpointSwitchMode.Invalid;

        // Uses the true shape with GetEnumNames<CcrSetpointSwitchMode>() and a parser returning a
        // boxed CcrSetpointSwitchMode or null.
        return new ProfileTypeInfo(true, ProfileTypeInfo.GetEnumNames<CcrSetpointSwitchMode>(), nameToValue, (s) =>
        {
            var success = Enum.TryParse(typeof(CcrSetpointSwitchMode), s, true, out var enumValue);
            return success ? enumValue : null;
        });
    }

    /// <summary>
    /// Hand-built byte table with Clear, Ok and Invalid. It uses the false-and-null-parser shape
    /// like the exercise tables, so "ok" resolves to a number only through the dictionary.
    /// </summary>
    private static ProfileTypeInfo CreateChecksumInfo()
    {
        // The int keys come from the byte-backed Checksum members, so a byte from data must be
        // widened to int before lookup.
        var valueToName = new Dictionary<int, string>();
        valueToName[(int)Checksum.Clear] = "Clear";
        valueToName[(int)Checksum.Ok] = "Ok";
        valueToName[(int)Checksum.Invalid] = "Invalid";

        var nameToValue = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        nameToValue["Clear"] = (byte)Checksum.Clear;
        nameToValue["Ok"] = (byte)Checksum.Ok;
        nameToValue["Invalid"] = (byte)Checksum.Invalid;

        // The lambda returns null for every input, so parsing a Checksum name here gives null.
        return new ProfileTypeInfo(false, valueToName, nameToValue, (_s) => null);
    }

    /// <summary>
    /// Hand-built ushort table for ChopExerciseName. Kneeling, HalfKneeling and Standing variants
    /// are separate members, each with its own entry in both dictionaries.
    /// </summary>
    private static ProfileTypeInfo CreateChopExerciseNameInfo()
    {
        // Indexer writes mean that a repeated number would keep the last name written for it, not
        // fail.
        var valueToName = new Dictionary<int, string>();
        valueToName[(int)ChopExerciseName.CablePullThrough] = "CablePullThrough";
        valueToName[(int)ChopExerciseName.CableRotationalLift] = "CableRotationalLift";
        valueToName[(int)ChopExerciseName.CableWoodchop] = "CableWoodchop";
        valueToName[(int)ChopExerciseName.CrossChopToKnee] = "CrossChopToKnee";
        valueToName[(int)ChopExerciseName.WeightedCrossChopToKnee] = "WeightedCrossChopToKnee";
        valueToName[(int)ChopExerciseName.DumbbellChop] = "DumbbellChop";
        valueToName[(int)ChopExerciseName.HalfKneelingRotation] = "HalfKneelingRotation";
        valueToName[(int)ChopExerciseName.WeightedHalfKneelingRotation] = "WeightedHalfKneelingRotation";
        valueToName[(int)ChopExerciseName.HalfKneelingRotationalChop] = "HalfKneelingRotationalChop";
        valueToName[(int)ChopExerciseName.HalfKneelingRotationalReverseChop] = "HalfKneelingRotationalReverseChop";
        valueToName[(int)ChopExerciseName.HalfKneelingStabilityChop] = "HalfKneelingStabilityChop";
        valueToName[(int)ChopExerciseName.HalfKneelingStabilityReverseChop] = "HalfKneelingStabilityReverseChop";
        valueToName[(int)ChopExerciseName.KneelingRotationalChop] = "KneelingRotationalChop";
        valueToName[(int)ChopExerciseName.KneelingRotationalReverseChop] = "KneelingRotationalReverseChop";
        valueToName[(int)ChopExerciseName.KneelingStabilityChop] = "KneelingStabilityChop";
        valueToName[(int)ChopExerciseName.KneelingWoodchopper] = "KneelingWoodchopper";
        valueToName[(int)ChopExerciseName.MedicineBallWoodChops] = "MedicineBallWoodChops";
        valueToName[(int)ChopExerciseName.PowerSquatChops] = "PowerSquatChops";
        valueToName[(int)ChopExerciseName.WeightedPowerSquatChops] = "WeightedPowerSquatChops";
        valueToName[(int)ChopExerciseName.StandingRotationalChop] = "StandingRotationalChop";
        valueToName[(int)ChopExerciseName.StandingSplitRotationalChop] = "StandingSplitRotationalChop";
        valueToName[(int)ChopExerciseName.StandingSplitRotationalReverseChop] = "StandingSplitRotationalReverseChop";
        valueToName[(int)ChopExerciseName.StandingStabilityReverseChop] = "StandingStabilityReverseChop";
        valueToName[(int)ChopExerciseName.Invalid] = "Invalid";

        // "HalfKneelingRotation" and "HalfKneelingRotationalChop" are separate keys, and a lookup
        // must spell the whole name to reach either one.
        var nameToValue = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        nameToValue["CablePullThrough"] = (ushort)ChopExerciseName.CablePullThrough;
        nameToValue["CableRotationalLift"] = (ushort)ChopExerciseName.CableRotationalLift;
        nameToValue["CableWoodchop"] = (ushort)ChopExerciseName.CableWoodchop;
        nameToValue["CrossChopToKnee"] = (ushort)ChopExerciseName.CrossChopToKnee;
        nameToValue["WeightedCrossChopToKnee"] = (ushort)ChopExerciseName.WeightedCrossChopToKnee;
        nameToValue["DumbbellChop"] = (ushort)ChopExerciseName.DumbbellChop;
        nameToValue["HalfKneelingRotation"] = (ushort)ChopExerciseName.HalfKneelingRotation;
        nameToValue["WeightedHalfKneelingRotation"] = (ushort)ChopExerciseName.WeightedHalfKneelingRotation;
        nameToValue["HalfKneelingRotationalChop"] = (ushort)ChopExerciseName.HalfKneelingRotationalChop;
        nameToValue["HalfKneelingRotationalReverseChop"] = (ushort)ChopExerciseName.HalfKneelingRotationalReverseChop;
        nameToValue["HalfKneelingStabilityChop"] = (ushort)ChopExerciseName.HalfKneelingStabilityChop;
        nameToValue["HalfKneelingStabilityReverseChop"] = (ushort)ChopExerciseName.HalfKneelingStabilityReverseChop;
        nameToValue["KneelingRotationalChop"] = (ushort)ChopExerciseName.KneelingRotationalChop;
        nameToValue["KneelingRotationalReverseChop"] = (ushort)ChopExerciseName.KneelingRotationalReverseChop;
        nameToValue["KneelingStabilityChop"] = (ushort)ChopExerciseName.KneelingStabilityChop;
        nameToValue["KneelingWoodchopper"] = (ushort)ChopExerciseName.KneelingWoodchopper;
        nameToValue["MedicineBallWoodChops"] = (ushort)ChopExerciseName.MedicineBallWoodChops;
        nameToValue["PowerSquatChops"] = (ushort)ChopExerciseName.PowerSquatChops;
        nameToValue["WeightedPowerSquatChops"] = (ushort)ChopExerciseName.WeightedPowerSquatChops;
        nameToValue["StandingRotationalChop"] = (ushort)ChopExerciseName.StandingRotationalChop;
        nameToValue["StandingSplitRotationalChop"] = (ushort)ChopExerciseName.StandingSplitRotationalChop;
        nameToValue["StandingSplitRotationalReverseChop"] = (ushort)ChopExerciseName.StandingSplitRotationalReverseChop;
        nameToValue["StandingStabilityReverseChop"] = (ushort)ChopExerciseName.StandingStabilityReverseChop;
        nameToValue["Invalid"] = (ushort)ChopExerciseName.Invalid;

        // Passes false with the null parser, matching the other hand-built tables.
        return new ProfileTypeInfo(false, valueToName, nameToValue, (_s) => null);
    }

    /// <summary>
    /// Enum-backed table with Approach, Start, Complete and Invalid, boxed as byte.
    /// </summary>
    private static ProfileTypeInfo CreateClimbProEventInfo()
    {
        // The case-insensitive keys let "complete" return the boxed byte for
        // ClimbProEvent.Complete.
        var nameToValue = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        nameToValue["Approach"] = (byte)ClimbProEvent.Approach;
        nameToValue["Start"] = (byte)ClimbProEvent.Start;
        nameToValue["Complete"] = (byte)ClimbProEvent.Complete;
        nameToValue["Invalid"] = (byte)ClimbProEvent.Invalid;

        // Supplies GetEnumNames<ClimbProEvent>() as the value-to-name data and passes true, as the
        // other enum-backed factories do.
        return new ProfileTypeInfo(true, ProfileTypeInfo.GetEnumNames<ClimbProEvent>(), nameToValue, (s) =>
        {
            // ignoreCase true makes "START" parse to ClimbProEvent.Start, and a digit string
            // parses to that number as a ClimbProEvent even if no member has it.
            var success = Enum.TryParse(typeof(ClimbProEvent), s, true, out var enumValue);
            return success ? enumValue : null;
        });
    }
}
