/*
 * Builds ProfileTypeInfo descriptors that link symbolic names to numeric codes for a set of
 * profile types, with one private static factory per type. Each factory fills a case-insensitive
 * string-to-code dictionary whose boxed values are byte or ushort. It passes that dictionary, a
 * code-to-name map and a parse delegate to the ProfileTypeInfo constructor. Enum-backed types take
 * their names from ProfileTypeInfo.GetEnumNames<T>() and parse through Enum.TryParse; the others
 * carry a hand-written Dictionary<int, string> and a parse delegate that returns null for every
 * input. The factories share no state, so call order does not matter, and each call builds new
 * dictionaries.
 */
using System;
using System.Collections.Generic;

namespace Dynastream.Fit
{
    public static partial class ProfileTypes
    {
        /// <summary>
        /// Builds the ExdDataUnits descriptor. Codes run without gaps from 0 to 49, and 255, the
        /// largest byte value, marks Invalid.
        /// </summary>
        private static ProfileTypeInfo CreateExdDataUnitsInfo()
        {
            // Keys compare with OrdinalIgnoreCase, so "milesperhour" finds the same byte 2 as
            // "MilesPerHour". The initializer assigns through the indexer, so a repeated key,
            // including one that differs only in case, overwrites the earlier entry instead of
            // throwing. Values are boxed bytes: a caller must unbox them as byte, because unboxing
            // a boxed byte straight to int throws InvalidCastException.
            var values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
            {
                ["NoUnits"] = (byte)0,
                ["Laps"] = (byte)1,
                ["MilesPerHour"] = (byte)2,
                ["KilometersPerHour"] = (byte)3,
                ["FeetPerHour"] = (byte)4,
                ["MetersPerHour"] = (byte)5,
                ["DegreesCelsius"] = (byte)6,
                ["DegreesFarenheit"] = (byte)7,
                ["Zone"] = (byte)8,
                ["Gear"] = (byte)9,
                ["Rpm"] = (byte)10,
                ["Bpm"] = (byte)11,
                ["Degrees"] = (byte)12,
                ["Millimeters"] = (byte)13,
                ["Meters"] = (byte)14,
                ["Kilometers"] = (byte)15,
                ["Feet"] = (byte)16,
                ["Yards"] = (byte)17,
                ["Kilofeet"] = (byte)18,
                ["Miles"] = (byte)19,
                ["Time"] = (byte)20,
                ["EnumTurnType"] = (byte)21,
                ["Percent"] = (byte)22,
                ["Watts"] = (byte)23,
                ["WattsPerKilogram"] = (byte)24,
                ["EnumBatteryStatus"] = (byte)25,
                ["EnumBikeLightBeamAngleMode"] = (byte)26,
                ["EnumBikeLightBatteryStatus"] = (byte)27,
                ["EnumBikeLightNetworkConfigType"] = (byte)28,
                ["Lights"] = (byte)29,
                ["Seconds"] = (byte)30,
                ["Minutes"] = (byte)31,
                ["Hours"] = (byte)32,
                ["Calories"] = (byte)33,
                ["Kilojoules"] = (byte)34,
                ["Milliseconds"] = (byte)35,
                ["SecondPerMile"] = (byte)36,
                ["SecondPerKilometer"] = (byte)37,
                ["Centimeter"] = (byte)38,
                ["EnumCoursePoint"] = (byte)39,
                ["Bradians"] = (byte)40,
                ["EnumSport"] = (byte)41,
                ["InchesHg"] = (byte)42,
                ["MmHg"] = (byte)43,
                ["Mbars"] = (byte)44,
                ["HectoPascals"] = (byte)45,
                ["FeetPerMin"] = (byte)46,
                ["MetersPerMin"] = (byte)47,
                ["MetersPerSec"] = (byte)48,
                ["EightCardinal"] = (byte)49,
                ["Invalid"] = (byte)255,
            };

            // The parse delegate calls Enum.TryParse with ignoreCase true and returns the boxed
            // enum member on success. It returns null on failure, which includes null or empty
            // input. Numeric strings such as "2" also parse, even to numbers that no member
            // carries, so parse can succeed where the values dictionary has no key. Names come
            // from the enum type itself, so a member added to ExdDataUnits but not to values here
            // shows up in names while a values lookup for it fails.
            return new ProfileTypeInfo(isEnum: true,
                                       names: ProfileTypeInfo.GetEnumNames<ExdDataUnits>(),
                                       values: values,
                                       parse: s => Enum.TryParse(s, true, out ExdDataUnits value) ? value : null);
        }

        /// <summary>
        /// Builds the ExdDescriptors descriptor as byte codes 0 through 96 without gaps, with 255
        /// as Invalid, following the same enum-backed pattern as the units factory.
        /// </summary>
        private static ProfileTypeInfo CreateExdDescriptorsInfo()
        {
            // "BateryLevel" (2) and "BatteryLevel" (10) are both keys. They differ by more than
            // case, so the case-insensitive comparer keeps them as two entries with different
            // codes, and a lookup gets whichever spelling it passes.
            var values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
            {
                ["BikeLightBatteryStatus"] = (byte)0,
                ["BeamAngleStatus"] = (byte)1,
                ["BateryLevel"] = (byte)2,
                ["LightNetworkMode"] = (byte)3,
                ["NumberLightsConnected"] = (byte)4,
                ["Cadence"] = (byte)5,
                ["Distance"] = (byte)6,
                ["EstimatedTimeOfArrival"] = (byte)7,
                ["Heading"] = (byte)8,
                ["Time"] = (byte)9,
                ["BatteryLevel"] = (byte)10,
                ["TrainerResistance"] = (byte)11,
                ["TrainerTargetPower"] = (byte)12,
                ["TimeSeated"] = (byte)13,
                ["TimeStanding"] = (byte)14,
                ["Elevation"] = (byte)15,
                ["Grade"] = (byte)16,
                ["Ascent"] = (byte)17,
                ["Descent"] = (byte)18,
                ["VerticalSpeed"] = (byte)19,
                ["Di2BatteryLevel"] = (byte)20,
                ["FrontGear"] = (byte)21,
                ["RearGear"] = (byte)22,
                ["GearRatio"] = (byte)23,
                ["HeartRate"] = (byte)24,
                ["HeartRateZone"] = (byte)25,
                ["TimeInHeartRateZone"] = (byte)26,
                ["HeartRateReserve"] = (byte)27,
                ["Calories"] = (byte)28,
                ["GpsAccuracy"] = (byte)29,
                ["GpsSignalStrength"] = (byte)30,
                ["Temperature"] = (byte)31,
                ["TimeOfDay"] = (byte)32,
                ["Balance"] = (byte)33,
                ["PedalSmoothness"] = (byte)34,
                ["Power"] = (byte)35,
                ["FunctionalThresholdPower"] = (byte)36,
                ["IntensityFactor"] = (byte)37,
                ["Work"] = (byte)38,
                ["PowerRatio"] = (byte)39,
                ["NormalizedPower"] = (byte)40,
                ["TrainingStressScore"] = (byte)41,
                ["TimeOnZone"] = (byte)42,
                ["Speed"] = (byte)43,
                ["Laps"] = (byte)44,
                ["Reps"] = (byte)45,
                ["WorkoutStep"] = (byte)46,
                ["CourseDistance"] = (byte)47,
                ["NavigationDistance"] = (byte)48,
                ["CourseEstimatedTimeOfArrival"] = (byte)49,
                ["NavigationEstimatedTimeOfArrival"] = (byte)50,
                ["CourseTime"] = (byte)51,
                ["NavigationTime"] = (byte)52,
                ["CourseHeading"] = (byte)53,
                ["NavigationHeading"] = (byte)54,
                ["PowerZone"] = (byte)55,
                ["TorqueEffectiveness"] = (byte)56,
                ["TimerTime"] = (byte)57,
                ["PowerWeightRatio"] = (byte)58,
                ["LeftPlatformCenterOffset"] = (byte)59,
                ["RightPlatformCenterOffset"] = (byte)60,
                ["LeftPowerPhaseStartAngle"] = (byte)61,
                ["RightPowerPhaseStartAngle"] = (byte)62,
                ["LeftPowerPhaseFinishAngle"] = (byte)63,
                ["RightPowerPhaseFinishAngle"] = (byte)64,
                ["Gears"] = (byte)65,
                ["Pace"] = (byte)66,
                ["TrainingEffect"] = (byte)67,
                ["VerticalOscillation"] = (byte)68,
                ["VerticalRatio"] = (byte)69,
                ["GroundContactTime"] = (byte)70,
                ["LeftGroundContactTimeBalance"] = (byte)71,
                ["RightGroundContactTimeBalance"] = (byte)72,
                ["StrideLength"] = (byte)73,
                ["RunningCadence"] = (byte)74,
                ["PerformanceCondition"] = (byte)75,
                ["CourseType"] = (byte)76,
                ["TimeInPowerZone"] = (byte)77,
                ["NavigationTurn"] = (byte)78,
                ["CourseLocation"] = (byte)79,
                ["NavigationLocation"] = (byte)80,
                ["Compass"] = (byte)81,
                ["GearCombo"] = (byte)82,
                ["MuscleOxygen"] = (byte)83,
                ["Icon"] = (byte)84,
                ["CompassHeading"] = (byte)85,
                ["GpsHeading"] = (byte)86,
                ["GpsElevation"] = (byte)87,
                ["AnaerobicTrainingEffect"] = (byte)88,
                ["Course"] = (byte)89,
                ["OffCourse"] = (byte)90,
                ["GlideRatio"] = (byte)91,
                ["VerticalDistance"] = (byte)92,
                ["Vmg"] = (byte)93,
                ["AmbientPressure"] = (byte)94,
                ["Pressure"] = (byte)95,
                ["Vam"] = (byte)96,
                ["Invalid"] = (byte)255,
            };

            // The names come from the ExdDescriptors enum, and parse yields an ExdDescriptors
            // member or null, so the string and numeric views here depend on that enum staying in
            // step with the table above.
            return new ProfileTypeInfo(isEnum: true,
                                       names: ProfileTypeInfo.GetEnumNames<ExdDescriptors>(),
                                       values: values,
                                       parse: s => Enum.TryParse(s, true, out ExdDescriptors value) ? value : null);
        }

        /// <summary>
        /// Builds the ExdDisplayType descriptor from byte codes 0 to 10 plus 255 for Invalid. Any
        /// string outside these keys fails a values lookup, though parse may still accept it as a
        /// number.
        /// </summary>
        private static ProfileTypeInfo CreateExdDisplayTypeInfo()
        {
            var values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
            {
                ["Numerical"] = (byte)0,
                ["Simple"] = (byte)1,
                ["Graph"] = (byte)2,
                ["Bar"] = (byte)3,
                ["CircleGraph"] = (byte)4,
                ["VirtualPartner"] = (byte)5,
                ["Balance"] = (byte)6,
                ["StringList"] = (byte)7,
                ["String"] = (byte)8,
                ["SimpleDynamicIcon"] = (byte)9,
                ["Gauge"] = (byte)10,
                ["Invalid"] = (byte)255,
            };

            // Enum-backed like its neighbours: names from ExdDisplayType, case-insensitive parse
            // that returns null when Enum.TryParse fails.
            return new ProfileTypeInfo(isEnum: true,
                                       names: ProfileTypeInfo.GetEnumNames<ExdDisplayType>(),
                                       values: values,
                                       parse: s => Enum.TryParse(s, true, out ExdDisplayType value) ? value : null);
        }

        /// <summary>
        /// Builds the ExdLayout descriptor from byte codes 0 to 8 plus 255 for Invalid. The codes
        /// do not follow the order of the layout names, so callers must look them up and not derive
        /// them from position.
        /// </summary>
        private static ProfileTypeInfo CreateExdLayoutInfo()
        {
            var values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
            {
                ["FullScreen"] = (byte)0,
                ["HalfVertical"] = (byte)1,
                ["HalfHorizontal"] = (byte)2,
                ["HalfVerticalRightSplit"] = (byte)3,
                ["HalfHorizontalBottomSplit"] = (byte)4,
                ["FullQuarterSplit"] = (byte)5,
                ["HalfVerticalLeftSplit"] = (byte)6,
                ["HalfHorizontalTopSplit"] = (byte)7,
                ["Dynamic"] = (byte)8,
                ["Invalid"] = (byte)255,
            };

            // Parse returns a boxed ExdLayout member, or null when the string matches neither a
            // member name nor a number.
            return new ProfileTypeInfo(isEnum: true,
                                       names: ProfileTypeInfo.GetEnumNames<ExdLayout>(),
                                       values: values,
                                       parse: s => Enum.TryParse(s, true, out ExdLayout value) ? value : null);
        }

        /// <summary>
        /// Builds the ExdQualifiers descriptor. Unlike the other byte tables here, it uses codes
        /// near the top of the byte range as well as the low run.
        /// </summary>
        private static ProfileTypeInfo CreateExdQualifiersInfo()
        {
            // Codes 0 through 34 count upward. The zone entries count downward from 250: Zone1 is
            // 250 and Zone9 is 242, so ZoneN is 251 − N (Zone4 → 247). Codes 35 to 241 and 251 to
            // 254 have no key here, and 255 stays Invalid.
            var values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
            {
                ["NoQualifier"] = (byte)0,
                ["Instantaneous"] = (byte)1,
                ["Average"] = (byte)2,
                ["Lap"] = (byte)3,
                ["Maximum"] = (byte)4,
                ["MaximumAverage"] = (byte)5,
                ["MaximumLap"] = (byte)6,
                ["LastLap"] = (byte)7,
                ["AverageLap"] = (byte)8,
                ["ToDestination"] = (byte)9,
                ["ToGo"] = (byte)10,
                ["ToNext"] = (byte)11,
                ["NextCoursePoint"] = (byte)12,
                ["Total"] = (byte)13,
                ["ThreeSecondAverage"] = (byte)14,
                ["TenSecondAverage"] = (byte)15,
                ["ThirtySecondAverage"] = (byte)16,
                ["PercentMaximum"] = (byte)17,
                ["PercentMaximumAverage"] = (byte)18,
                ["LapPercentMaximum"] = (byte)19,
                ["Elapsed"] = (byte)20,
                ["Sunrise"] = (byte)21,
                ["Sunset"] = (byte)22,
                ["ComparedToVirtualPartner"] = (byte)23,
                ["Maximum24h"] = (byte)24,
                ["Minimum24h"] = (byte)25,
                ["Minimum"] = (byte)26,
                ["First"] = (byte)27,
                ["Second"] = (byte)28,
                ["Third"] = (byte)29,
                ["Shifter"] = (byte)30,
                ["LastSport"] = (byte)31,
                ["Moving"] = (byte)32,
                ["Stopped"] = (byte)33,
                ["EstimatedTotal"] = (byte)34,
                ["Zone9"] = (byte)242,
                ["Zone8"] = (byte)243,
                ["Zone7"] = (byte)244,
                ["Zone6"] = (byte)245,
                ["Zone5"] = (byte)246,
                ["Zone4"] = (byte)247,
                ["Zone3"] = (byte)248,
                ["Zone2"] = (byte)249,
                ["Zone1"] = (byte)250,
                ["Invalid"] = (byte)255,
            };

            // As with the other enum-backed types, names reflect the ExdQualifiers enum, so the
            // downward zone numbering must match that enum's member values for the two views to
            // agree.
            return new ProfileTypeInfo(isEnum: true,
                                       names: ProfileTypeInfo.GetEnumNames<ExdQualifiers>(),
                                       values: values,
                                       parse: s => Enum.TryParse(s, true, out ExdQualifiers value) ? value : null);
        }

        /// <summary>
        /// Builds the ExerciseCategory descriptor with isEnum false. The code-to-name map is
        /// written out by hand instead of coming from an enum, and the codes are ushort, not byte.
        /// </summary>
        private static ProfileTypeInfo CreateExerciseCategoryInfo()
        {
            // The map is keyed by int, so a ushort code widens implicitly when used as a key.
            // Nothing links this map to the values dictionary below, so each code must be added to
            // both with the same number and name.
            var names = new Dictionary<int, string>();
            names[0] = "BenchPress";
            names[1] = "CalfRaise";
            names[2] = "Cardio";
            names[3] = "Carry";
            names[4] = "Chop";
            names[5] = "Core";
            names[6] = "Crunch";
            names[7] = "Curl";
            names[8] = "Deadlift";
            names[9] = "Flye";
            names[10] = "HipRaise";
            names[11] = "HipStability";
            names[12] = "HipSwing";
            names[13] = "Hyperextension";
            names[14] = "LateralRaise";
            names[15] = "LegCurl";
            names[16] = "LegRaise";
            names[17] = "Lunge";
            names[18] = "OlympicLift";
            names[19] = "Plank";
            names[20] = "Plyo";
            names[21] = "PullUp";
            names[22] = "PushUp";
            names[23] = "Row";
            names[24] = "ShoulderPress";
            names[25] = "ShoulderStability";
            names[26] = "Shrug";
            names[27] = "SitUp";
            names[28] = "Squat";
            names[29] = "TotalBody";
            names[30] = "TricepsExtension";
            names[31] = "WarmUp";
            names[32] = "Run";
            names[33] = "Bike";
            names[34] = "CardioSensors";
            names[35] = "Move";
            names[36] = "Pose";
            names[37] = "BandedExercises";
            names[38] = "BattleRope";
            names[39] = "Elliptical";
            names[40] = "FloorClimb";
            names[41] = "IndoorBike";
            names[42] = "IndoorRow";
            names[43] = "Ladder";
            names[44] = "Sandbag";
            names[45] = "Sled";
            names[46] = "SledgeHammer";
            names[47] = "StairStepper";
            // Code 48 is skipped. A names lookup for 48 finds nothing, and values has no key that
            // maps to it.
            names[49] = "Suspension";
            names[50] = "Tire";
            // Code 51 is skipped as well, so the run 0–53 has two gaps, at 48 and 51.
            names[52] = "RunIndoor";
            names[53] = "BikeOutdoor";
            // Unknown and Invalid sit at the top of the ushort range, 65534 and 65535, well away
            // from the 0–53 run, so range checks that stop at the last exercise code leave them
            // out.
            names[65534] = "Unknown";
            names[65535] = "Invalid";

            // The same 54 codes, boxed as ushort. Unboxing must use (ushort), and every key here
            // should have a matching entry in names.
            var values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
            {
                ["BenchPress"] = (ushort)0,
                ["CalfRaise"] = (ushort)1,
                ["Cardio"] = (ushort)2,
                ["Carry"] = (ushort)3,
                ["Chop"] = (ushort)4,
                ["Core"] = (ushort)5,
                ["Crunch"] = (ushort)6,
                ["Curl"] = (ushort)7,
                ["Deadlift"] = (ushort)8,
                ["Flye"] = (ushort)9,
                ["HipRaise"] = (ushort)10,
                ["HipStability"] = (ushort)11,
                ["HipSwing"] = (ushort)12,
                ["Hyperextension"] = (ushort)13,
                ["LateralRaise"] = (ushort)14,
                ["LegCurl"] = (ushort)15,
                ["LegRaise"] = (ushort)16,
                ["Lunge"] = (ushort)17,
                ["OlympicLift"] = (ushort)18,
                ["Plank"] = (ushort)19,
                ["Plyo"] = (ushort)20,
                ["PullUp"] = (ushort)21,
                ["PushUp"] = (ushort)22,
                ["Row"] = (ushort)23,
                ["ShoulderPress"] = (ushort)24,
                ["ShoulderStability"] = (ushort)25,
                ["Shrug"] = (ushort)26,
                ["SitUp"] = (ushort)27,
                ["Squat"] = (ushort)28,
                ["TotalBody"] = (ushort)29,
                ["TricepsExtension"] = (ushort)30,
                ["WarmUp"] = (ushort)31,
                ["Run"] = (ushort)32,
                ["Bike"] = (ushort)33,
                ["CardioSensors"] = (ushort)34,
                ["Move"] = (ushort)35,
                ["Pose"] = (ushort)36,
                ["BandedExercises"] = (ushort)37,
                ["BattleRope"] = (ushort)38,
                ["Elliptical"] = (ushort)39,
                ["FloorClimb"] = (ushort)40,
                ["IndoorBike"] = (ushort)41,
                ["IndoorRow"] = (ushort)42,
                ["Ladder"] = (ushort)43,
                ["Sandbag"] = (ushort)44,
                ["Sled"] = (ushort)45,
                ["SledgeHammer"] = (ushort)46,
                ["StairStepper"] = (ushort)47,
                ["Suspension"] = (ushort)49,
                ["Tire"] = (ushort)50,
                ["RunIndoor"] = (ushort)52,
                ["BikeOutdoor"] = (ushort)53,
                ["Unknown"] = (ushort)65534,
                ["Invalid"] = (ushort)65535,
            };

            // With isEnum false and a parse delegate that returns null for any input, string input
            // can be matched only through the values dictionary.
            return new ProfileTypeInfo(isEnum: false,
                                       names: names,
                                       values: values,
                                       parse: s => null);
        }

        /// <summary>
        /// Builds the FaveroProduct descriptor with only two product codes, 10 and 12, plus 65535
        /// as Invalid. Codes such as 11 have no name in either direction.
        /// </summary>
        private static ProfileTypeInfo CreateFaveroProductInfo()
        {
            var names = new Dictionary<int, string>();
            names[10] = "AssiomaUno";
            names[12] = "AssiomaDuo";
            names[65535] = "Invalid";

            // Entries are boxed as ushort to match the 16-bit Invalid value. A byte box would not
            // unbox as ushort.
            var values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
            {
                ["AssiomaUno"] = (ushort)10,
                ["AssiomaDuo"] = (ushort)12,
                ["Invalid"] = (ushort)65535,
            };

            return new ProfileTypeInfo(isEnum: false,
                                       names: names,
                                       values: values,
                                       parse: s => null);
        }

        /// <summary>
        /// Builds the File descriptor as an enum-backed byte table. Codes are not contiguous: 8,
        /// 12, 13, 16–19 and others between 1 and 40 have no key.
        /// </summary>
        private static ProfileTypeInfo CreateFileInfo()
        {
            // MfgRangeMin (247) and MfgRangeMax (254) are entries in their own right and bound a
            // range. The six codes between them, 248 to 253, have no key, so they can reach an
            // enum value only through parse's numeric-string path, for example "250".
            var values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
            {
                ["Device"] = (byte)1,
                ["Settings"] = (byte)2,
                ["Sport"] = (byte)3,
                ["Activity"] = (byte)4,
                ["Workout"] = (byte)5,
                ["Course"] = (byte)6,
                ["Schedules"] = (byte)7,
                ["Weight"] = (byte)9,
                ["Totals"] = (byte)10,
                ["Goals"] = (byte)11,
                ["BloodPressure"] = (byte)14,
                ["MonitoringA"] = (byte)15,
                ["ActivitySummary"] = (byte)20,
                ["MonitoringDaily"] = (byte)28,
                ["MonitoringB"] = (byte)32,
                ["Segment"] = (byte)34,
                ["SegmentList"] = (byte)35,
                ["ExdConfiguration"] = (byte)40,
                ["MfgRangeMin"] = (byte)247,
                ["MfgRangeMax"] = (byte)254,
                ["Invalid"] = (byte)255,
            };

            // Names come from GetEnumNames<File>(), and parse returns a boxed File member or null,
            // case-insensitively.
            return new ProfileTypeInfo(isEnum: true,
                                       names: ProfileTypeInfo.GetEnumNames<File>(),
                                       values: values,
                                       parse: s => Enum.TryParse(s, true, out File value) ? value : null);
        }

        /// <summary>
        /// Builds the FileFlags descriptor. Each real code is a single bit (2, 4, 8), and Invalid
        /// is 0, not the all-ones value the other byte tables use.
        /// </summary>
        private static ProfileTypeInfo CreateFileFlagsInfo()
        {
            // Because each entry is a single bit, a combined value such as 6 (Read plus Write, 2 +
            // 4) has no key in this map, and a lookup by exact code finds nothing for it.
            var names = new Dictionary<int, string>();
            names[2] = "Read";
            names[4] = "Write";
            names[8] = "Erase";
            // Invalid is added last but keyed 0; insertion order makes no difference to keyed
            // lookups.
            names[0] = "Invalid";

            // The values dictionary mirrors the names above as boxed bytes, with "Invalid" mapping
            // to 0, so a caller testing for Invalid must compare against 0 here.
            var values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
            {
                ["Read"] = (byte)2,
                ["Write"] = (byte)4,
                ["Erase"] = (byte)8,
                ["Invalid"] = (byte)0,
            };

            // The parse delegate returns null for every string, so a combination written as text
            // is not resolved by this descriptor.
            return new ProfileTypeInfo(isEnum: false,
                                       names: names,
                                       values: values,
                                       parse: s => null);
        }

        /// <summary>
        /// Builds the FitBaseType descriptor: 18 byte codes that are neither contiguous nor in name
        /// order.
        /// </summary>
        private static ProfileTypeInfo CreateFitBaseTypeInfo()
        {
            // The codes fall into two bands, 0–13 and 131–144, and entries are inserted in name
            // order, not numeric order. Each upper-band code is 128 plus a small number (Sint16 =
            // 131 = 128 + 3). Lookups must use the exact code: 3 on its own has no entry.
            var names = new Dictionary<int, string>();
            names[0] = "Enum";
            names[1] = "Sint8";
            names[2] = "Uint8";
            names[131] = "Sint16";
            names[132] = "Uint16";
            names[133] = "Sint32";
            names[134] = "Uint32";
            names[7] = "String";
            names[136] = "Float32";
            names[137] = "Float64";
            names[10] = "Uint8z";
            names[139] = "Uint16z";
            names[140] = "Uint32z";
            names[13] = "Byte";
            names[142] = "Sint64";
            names[143] = "Uint64";
            names[144] = "Uint64z";
            names[255] = "Invalid";

            // Boxed as byte, with the same 18 pairs as the names map. Float32 maps to 136, so a
            // value lookup then a names lookup round-trips to "Float32".
            var values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
            {
                ["Enum"] = (byte)0,
                ["Sint8"] = (byte)1,
                ["Uint8"] = (byte)2,
                ["Sint16"] = (byte)131,
                ["Uint16"] = (byte)132,
                ["Sint32"] = (byte)133,
                ["Uint32"] = (byte)134,
                ["String"] = (byte)7,
                ["Float32"] = (byte)136,
                ["Float64"] = (byte)137,
                ["Uint8z"] = (byte)10,
                ["Uint16z"] = (byte)139,
                ["Uint32z"] = (byte)140,
                ["Byte"] = (byte)13,
                ["Sint64"] = (byte)142,
                ["Uint64"] = (byte)143,
                ["Uint64z"] = (byte)144,
                ["Invalid"] = (byte)255,
            };

            // Not enum-backed, so string-to-code conversion goes only through the values
            // dictionary, since parse always yields null.
            return new ProfileTypeInfo(isEnum: false,
                                       names: names,
                                       values: values,
                                       parse: s => null);
        }

        /// <summary>
        /// Builds the FitBaseUnit descriptor: three ushort codes 0 to 2 and 65535 as Invalid, with
        /// names and values listing the same four pairs.
        /// </summary>
        private static ProfileTypeInfo CreateFitBaseUnitInfo()
        {
            var names = new Dictionary<int, string>();
            names[0] = "Other";
            names[1] = "Kilogram";
            names[2] = "Pound";
            names[65535] = "Invalid";

            var values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
            {
                ["Other"] = (ushort)0,
                ["Kilogram"] = (ushort)1,
                ["Pound"] = (ushort)2,
                ["Invalid"] = (ushort)65535,
            };

            // The pattern matches the other hand-written tables: isEnum false and a parse delegate
            // that always returns null.
            return new ProfileTypeInfo(isEnum: false,
                                       names: names,
                                       values: values,
                                       parse: s => null);
        }

        /// <summary>
        /// Builds the FitnessEquipmentState descriptor as an enum-backed byte table. Unknown is an
        /// ordinary code (3), separate from Invalid (255), so the two must not be treated as the
        /// same.
        /// </summary>
        private static ProfileTypeInfo CreateFitnessEquipmentStateInfo()
        {
            var values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
            {
                ["Ready"] = (byte)0,
                ["InUse"] = (byte)1,
                ["Paused"] = (byte)2,
                ["Unknown"] = (byte)3,
                ["Invalid"] = (byte)255,
            };

            // Parse accepts member names in any case, and numeric strings too, and returns null
            // for anything Enum.TryParse rejects.
            return new ProfileTypeInfo(isEnum: true,
                                       names: ProfileTypeInfo.GetEnumNames<FitnessEquipmentState>(),
                                       values: values,
                                       parse: s => Enum.TryParse(s, true, out FitnessEquipmentState value) ? value : null);
        }

        /// <summary>
        /// Builds the FloorClimbExerciseName descriptor with a single real entry at 0 and 65535 as
        /// Invalid. Every other code has no name.
        /// </summary>
        private static ProfileTypeInfo CreateFloorClimbExerciseNameInfo()
        {
            var names = new Dictionary<int, string>();
            names[0] = "FloorClimb";
            names[65535] = "Invalid";

            // The keys and codes here must stay identical to the names map above; a key present in
            // only one of them makes lookups in the two directions disagree.
            var values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
            {
                ["FloorClimb"] = (ushort)0,
                ["Invalid"] = (ushort)65535,
            };

            return new ProfileTypeInfo(isEnum: false,
                                       names: names,
                                       values: values,
                                       parse: s => null);
        }

        /// <summary>
        /// Builds the FlyeExerciseName descriptor: ushort codes 0 to 12 without gaps, plus 65535
        /// for Invalid.
        /// </summary>
        private static ProfileTypeInfo CreateFlyeExerciseNameInfo()
        {
            // The names map and the values dictionary below list the same 14 codes. A new exercise
            // must go into both under the same number, or a round trip such as code 9 → "HugATree"
            // → 9 breaks.
            var names = new Dictionary<int, string>();
            names[0] = "CableCrossover";
            names[1] = "DeclineDumbbellFlye";
            names[2] = "DumbbellFlye";
            names[3] = "InclineDumbbellFlye";
            names[4] = "KettlebellFlye";
            names[5] = "KneelingRearFlye";
            names[6] = "SingleArmStandingCableReverseFlye";
            names[7] = "SwissBallDumbbellFlye";
            names[8] = "ArmRotations";
            names[9] = "HugATree";
            names[10] = "FaceDownInclineReverseFlye";
            names[11] = "InclineReverseFlye";
            names[12] = "RearDeltFlyWheelchair";
            names[65535] = "Invalid";

            var values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
            {
                ["CableCrossover"] = (ushort)0,
                ["DeclineDumbbellFlye"] = (ushort)1,
                ["DumbbellFlye"] = (ushort)2,
                ["InclineDumbbellFlye"] = (ushort)3,
                ["KettlebellFlye"] = (ushort)4,
                ["KneelingRearFlye"] = (ushort)5,
                ["SingleArmStandingCableReverseFlye"] = (ushort)6,
                ["SwissBallDumbbellFlye"] = (ushort)7,
                ["ArmRotations"] = (ushort)8,
                ["HugATree"] = (ushort)9,
                ["FaceDownInclineReverseFlye"] = (ushort)10,
                ["InclineReverseFlye"] = (ushort)11,
                ["RearDeltFlyWheelchair"] = (ushort)12,
                ["Invalid"] = (ushort)65535,
            };

            // No enum backs this type, so parse returns null and text input resolves only through
            // case-insensitive lookups in values.
            return new ProfileTypeInfo(isEnum: false,
                                       names: names,
                                       values: values,
                                       parse: s => null);
        }
    }
}
