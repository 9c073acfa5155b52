/*
 * Builds descriptions of named profile types and hands them out by name through TryGet, which
 * reads from the types_ table of Lazy entries, so each description is built only when it is first
 * asked for. Each Create...Info method returns a ProfileTypeInfo in one of two shapes. Enum-backed
 * types pass true, the enum's names, a case-insensitive name-to-value map and a parser that turns
 * a string into the boxed enum value or null. The other types pass false, an int-keyed
 * value-to-name map, a case-insensitive name-to-value map and a parser that always yields null.
 * The name maps hold each value in its storage width (byte, ushort or uint), so callers get a
 * correctly typed box back.
 */
using System;
using System.Collections.Generic;

#pragma warning disable 1591

namespace Dynastream.Fit
{
    public static partial class ProfileTypes
    {
        /// <summary>
        /// Looks up a type description by name and reports whether one was found. The lookup is
        /// delegated entirely to types_, so its key comparison decides whether, for example,
        /// "activity" matches "Activity". A null typeName makes Dictionary.TryGetValue throw
        /// ArgumentNullException rather than return false.
        /// </summary>
        public static bool TryGet(string typeName, out ProfileTypeInfo info)
        {
            Lazy<ProfileTypeInfo> lazy;
            // The table stores Lazy wrappers rather than finished descriptions, so a hit here does
            // not yet build anything.
            if (types_.TryGetValue(typeName, out lazy))
            {
                // The first read of Value runs the matching Create...Info factory, and later calls
                // for the same name get that same instance back. All callers therefore share one
                // ProfileTypeInfo and its dictionaries, which should not be changed after they are
                // handed out.
                info = lazy.Value;
                return true;
            }
            // On a miss the out parameter must still be assigned, and null with a false return is
            // the contract callers test for.
            info = null;
            return false;
        }

        /// <summary>
        /// Enum-backed description. The map pairs each name with its byte value, so a caller can
        /// turn a name into the raw value without going through the enum. The names list comes from
        /// the Activity enum itself, so it can list names that the map lacks, or the reverse, if
        /// the two drift apart. New names should be added to both places.
        /// </summary>
        private static ProfileTypeInfo CreateActivityInfo()
        {
            // OrdinalIgnoreCase makes "manual", "Manual" and "MANUAL" all find the value 0, using
            // invariant ordinal rules rather than culture rules.
            var m = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
            {
                { "Manual", (byte)0 },
                { "AutoMultiSport", (byte)1 },
                { "Invalid", (byte)255 },
            };
            // The parser calls Enum.TryParse with ignoreCase true, so "automultisport" gives
            // Activity.AutoMultiSport. Enum.TryParse also accepts numeric text, so "1" parses too,
            // and so does a number with no named member. Failures give null instead of throwing.
            // The (object) cast gives both branches of the conditional the type object, which
            // boxes the enum value.
            return new ProfileTypeInfo(true, ProfileTypeInfo.GetEnumNames<Activity>(), m, s => { Activity v; return Enum.TryParse<Activity>(s, true, out v) ? (object)v : null; });
        }
        /// <summary>
        /// Enum-backed like Activity. Here the values are not sequential: Level is 127 (0x7F),
        /// LevelMax is 100, which is below Level, and Athlete is 128 (0x80). Lookups go by key, so
        /// the order of entries has no effect.
        /// </summary>
        private static ProfileTypeInfo CreateActivityClassInfo()
        {
            var m = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
            {
                { "Level", (byte)127 },
                { "LevelMax", (byte)100 },
                { "Athlete", (byte)128 },
                { "Invalid", (byte)255 },
            };
            // Same parsing rules as the Activity parser: names match in any case, numeric text is
            // accepted, and anything that does not parse gives null.
            return new ProfileTypeInfo(true, ProfileTypeInfo.GetEnumNames<ActivityClass>(), m, s => { ActivityClass v; return Enum.TryParse<ActivityClass>(s, true, out v) ? (object)v : null; });
        }
        /// <summary>
        /// Enum-backed, with three sequential byte values 0 to 2 and the byte sentinel 255 for
        /// Invalid.
        /// </summary>
        private static ProfileTypeInfo CreateActivityLevelInfo()
        {
            var m = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
            {
                { "Low", (byte)0 },
                { "Medium", (byte)1 },
                { "High", (byte)2 },
                { "Invalid", (byte)255 },
            };
            return new ProfileTypeInfo(true, ProfileTypeInfo.GetEnumNames<ActivityLevel>(), m, s => { ActivityLevel v; return Enum.TryParse<ActivityLevel>(s, true, out v) ? (object)v : null; });
        }
        /// <summary>
        /// Enum-backed. Values 0 to 18 are sequential, and then the map jumps to All at 254 and
        /// Invalid at 255. A new subtype therefore belongs below 254 so it does not collide with
        /// those two.
        /// </summary>
        private static ProfileTypeInfo CreateActivitySubtypeInfo()
        {
            var m = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
            {
                { "Generic", (byte)0 },
                { "Treadmill", (byte)1 },
                { "Street", (byte)2 },
                { "Trail", (byte)3 },
                { "Track", (byte)4 },
                { "Spin", (byte)5 },
                { "IndoorCycling", (byte)6 },
                { "Road", (byte)7 },
                { "Mountain", (byte)8 },
                { "Downhill", (byte)9 },
                { "Recumbent", (byte)10 },
                { "Cyclocross", (byte)11 },
                { "HandCycling", (byte)12 },
                { "TrackCycling", (byte)13 },
                { "IndoorRowing", (byte)14 },
                { "Elliptical", (byte)15 },
                { "StairClimbing", (byte)16 },
                { "LapSwimming", (byte)17 },
                { "OpenWater", (byte)18 },
                { "All", (byte)254 },
                { "Invalid", (byte)255 },
            };
            return new ProfileTypeInfo(true, ProfileTypeInfo.GetEnumNames<ActivitySubtype>(), m, s => { ActivitySubtype v; return Enum.TryParse<ActivitySubtype>(s, true, out v) ? (object)v : null; });
        }
        /// <summary>
        /// Enum-backed. The values skip 7, so Sedentary is 8, and the byte value 7 has no name in
        /// this map. All (254) and Invalid (255) sit at the top of the byte range, as they do for
        /// ActivitySubtype.
        /// </summary>
        private static ProfileTypeInfo CreateActivityTypeInfo()
        {
            var m = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
            {
                { "Generic", (byte)0 },
                { "Running", (byte)1 },
                { "Cycling", (byte)2 },
                { "Transition", (byte)3 },
                { "FitnessEquipment", (byte)4 },
                { "Swimming", (byte)5 },
                { "Walking", (byte)6 },
                { "Sedentary", (byte)8 },
                { "All", (byte)254 },
                { "Invalid", (byte)255 },
            };
            return new ProfileTypeInfo(true, ProfileTypeInfo.GetEnumNames<ActivityType>(), m, s => { ActivityType v; return Enum.TryParse<ActivityType>(s, true, out v) ? (object)v : null; });
        }
        /// <summary>
        /// Enum-backed, with three byte values 0 to 2 and 255 as Invalid.
        /// </summary>
        private static ProfileTypeInfo CreateAnalogWatchfaceLayoutInfo()
        {
            var m = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
            {
                { "Minimal", (byte)0 },
                { "Traditional", (byte)1 },
                { "Modern", (byte)2 },
                { "Invalid", (byte)255 },
            };
            return new ProfileTypeInfo(true, ProfileTypeInfo.GetEnumNames<AnalogWatchfaceLayout>(), m, s => { AnalogWatchfaceLayout v; return Enum.TryParse<AnalogWatchfaceLayout>(s, true, out v) ? (object)v : null; });
        }
        /// <summary>
        /// Description of a packed channel identifier. Each named value is a bit mask over a 32-bit
        /// number rather than a single code. The flag false, the int-keyed reverse map and a parser
        /// that always returns null mark this as a type without an enum, so string parsing is left
        /// to the maps alone.
        /// </summary>
        private static ProfileTypeInfo CreateAntChannelIdInfo()
        {
            // Reverse map from mask to name. Its keys are int, so a mask is looked up only if the
            // caller widens the number to int first. Here Invalid is 0, not an all-ones value.
            var m = new Dictionary<int, string>
            {
                { 0x0F000000, "AntTransmissionTypeLowerNibble" },
                { 0x00FF0000, "AntDeviceType" },
                { 0x0000FFFF, "AntDeviceNumber" },
                { 0, "Invalid" },
            };
            // The name map has five entries but the reverse map above has four.
            // AntExtendedDeviceNumberUpperNibble is 0xF0000000, which exceeds int.MaxValue, so it
            // has no int key in that map. The masks cover separate bits: 0xF0000000 | 0x0F000000 |
            // 0x00FF0000 | 0x0000FFFF = 0xFFFFFFFF.
            return new ProfileTypeInfo(
                false,
                m,
                new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
                {
                    { "AntExtendedDeviceNumberUpperNibble", 0xF0000000u },
                    { "AntTransmissionTypeLowerNibble", 0x0F000000u },
                    { "AntDeviceType", 0x00FF0000u },
                    { "AntDeviceNumber", 0x0000FFFFu },
                    { "Invalid", 0u },
                },
                _ => null
            );
        }
        /// <summary>
        /// Enum-backed, with four sequential byte values 0 to 3 plus Invalid at 255.
        /// </summary>
        private static ProfileTypeInfo CreateAntNetworkInfo()
        {
            var m = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
            {
                { "Public", (byte)0 },
                { "Antplus", (byte)1 },
                { "Antfs", (byte)2 },
                { "Private", (byte)3 },
                { "Invalid", (byte)255 },
            };
            return new ProfileTypeInfo(true, ProfileTypeInfo.GetEnumNames<AntNetwork>(), m, s => { AntNetwork v; return Enum.TryParse<AntNetwork>(s, true, out v) ? (object)v : null; });
        }
        /// <summary>
        /// Description without an enum for device type codes. The codes are sparse (1, 11, 12, 15
        /// and so on up to 46, then 119 to 124), so a byte such as 2 or 50 has no name. The reverse
        /// map and the name map below hold the same 26 pairs, and a new code must be added to both
        /// or lookups will only work in one direction.
        /// </summary>
        private static ProfileTypeInfo CreateAntplusDeviceTypeInfo()
        {
            var m = new Dictionary<int, string>
            {
                { 1, "Antfs" },
                { 11, "BikePower" },
                { 12, "EnvironmentSensorLegacy" },
                { 15, "MultiSportSpeedDistance" },
                { 16, "Control" },
                { 17, "FitnessEquipment" },
                { 18, "BloodPressure" },
                { 19, "GeocacheNode" },
                { 20, "LightElectricVehicle" },
                { 25, "EnvSensor" },
                { 26, "Racquet" },
                { 27, "ControlHub" },
                { 31, "MuscleOxygen" },
                { 34, "Shifting" },
                { 35, "BikeLightMain" },
                { 36, "BikeLightShared" },
                { 38, "Exd" },
                { 40, "BikeRadar" },
                { 46, "BikeAero" },
                { 119, "WeightScale" },
                { 120, "HeartRate" },
                { 121, "BikeSpeedCadence" },
                { 122, "BikeCadence" },
                { 123, "BikeSpeed" },
                { 124, "StrideSpeedDistance" },
                { 255, "Invalid" },
            };
            // The name map repeats the pairs above with byte-typed values. The last argument is a
            // parser that always returns null, so parsing a string to this type cannot succeed
            // through the parser.
            return new ProfileTypeInfo(
                false,
                m,
                new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
                {
                    { "Antfs", (byte)1 },
                    { "BikePower", (byte)11 },
                    { "EnvironmentSensorLegacy", (byte)12 },
                    { "MultiSportSpeedDistance", (byte)15 },
                    { "Control", (byte)16 },
                    { "FitnessEquipment", (byte)17 },
                    { "BloodPressure", (byte)18 },
                    { "GeocacheNode", (byte)19 },
                    { "LightElectricVehicle", (byte)20 },
                    { "EnvSensor", (byte)25 },
                    { "Racquet", (byte)26 },
                    { "ControlHub", (byte)27 },
                    { "MuscleOxygen", (byte)31 },
                    { "Shifting", (byte)34 },
                    { "BikeLightMain", (byte)35 },
                    { "BikeLightShared", (byte)36 },
                    { "Exd", (byte)38 },
                    { "BikeRadar", (byte)40 },
                    { "BikeAero", (byte)46 },
                    { "WeightScale", (byte)119 },
                    { "HeartRate", (byte)120 },
                    { "BikeSpeedCadence", (byte)121 },
                    { "BikeCadence", (byte)122 },
                    { "BikeSpeed", (byte)123 },
                    { "StrideSpeedDistance", (byte)124 },
                    { "Invalid", (byte)255 },
                },
                _ => null
            );
        }
        /// <summary>
        /// Enum-backed. The byte values 0 to 3 run from Failed through Valid, and Invalid is 255.
        /// </summary>
        private static ProfileTypeInfo CreateAttitudeStageInfo()
        {
            var m = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
            {
                { "Failed", (byte)0 },
                { "Aligning", (byte)1 },
                { "Degraded", (byte)2 },
                { "Valid", (byte)3 },
                { "Invalid", (byte)255 },
            };
            return new ProfileTypeInfo(true, ProfileTypeInfo.GetEnumNames<AttitudeStage>(), m, s => { AttitudeStage v; return Enum.TryParse<AttitudeStage>(s, true, out v) ? (object)v : null; });
        }
        /// <summary>
        /// Bit-flag type. Every named value except Invalid is a single power of two from 1 to 4096,
        /// so a stored value can combine several flags, for example PitchValid | RollValid = 6. The
        /// reverse map holds only single flags, so 6 has no entry. Invalid is 65535, all 16 bits
        /// set, which is also the result of OR-ing every bit.
        /// </summary>
        private static ProfileTypeInfo CreateAttitudeValidityInfo()
        {
            var m = new Dictionary<int, string>
            {
                { 1, "TrackAngleHeadingValid" },
                { 2, "PitchValid" },
                { 4, "RollValid" },
                { 8, "LateralBodyAccelValid" },
                { 16, "NormalBodyAccelValid" },
                { 32, "TurnRateValid" },
                { 64, "HwFail" },
                { 128, "MagInvalid" },
                { 256, "NoGps" },
                { 512, "GpsInvalid" },
                { 1024, "SolutionCoasting" },
                { 2048, "TrueTrackAngle" },
                { 4096, "MagneticHeading" },
                { 65535, "Invalid" },
            };
            // The name map holds the same flags as ushort values, so the box a caller gets back
            // has the width of the stored field.
            return new ProfileTypeInfo(
                false,
                m,
                new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
                {
                    { "TrackAngleHeadingValid", (ushort)1 },
                    { "PitchValid", (ushort)2 },
                    { "RollValid", (ushort)4 },
                    { "LateralBodyAccelValid", (ushort)8 },
                    { "NormalBodyAccelValid", (ushort)16 },
                    { "TurnRateValid", (ushort)32 },
                    { "HwFail", (ushort)64 },
                    { "MagInvalid", (ushort)128 },
                    { "NoGps", (ushort)256 },
                    { "GpsInvalid", (ushort)512 },
                    { "SolutionCoasting", (ushort)1024 },
                    { "TrueTrackAngle", (ushort)2048 },
                    { "MagneticHeading", (ushort)4096 },
                    { "Invalid", (ushort)65535 },
                },
                _ => null
            );
        }
        /// <summary>
        /// Bit-flag type with uint storage. Flags are powers of two, but 16 and 64 to 512 are not
        /// used. None is 0, which is also the result when no flag is set. The reverse map has no
        /// Invalid entry, because uint.MaxValue is larger than any int key it could use.
        /// </summary>
        private static ProfileTypeInfo CreateAutoActivityDetectInfo()
        {
            var m = new Dictionary<int, string>
            {
                { 0, "None" },
                { 1, "Running" },
                { 2, "Cycling" },
                { 4, "Swimming" },
                { 8, "Walking" },
                { 32, "Elliptical" },
                { 1024, "Sedentary" },
            };
            // Values are uint here, so the name lookup for Invalid returns uint.MaxValue
            // (4294967295).
            return new ProfileTypeInfo(
                false,
                m,
                new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
                {
                    { "None", 0u },
                    { "Running", 1u },
                    { "Cycling", 2u },
                    { "Swimming", 4u },
                    { "Walking", 8u },
                    { "Elliptical", 32u },
                    { "Sedentary", 1024u },
                    { "Invalid", uint.MaxValue },
                },
                _ => null
            );
        }
        /// <summary>
        /// Enum-backed, with five sequential byte values 0 to 4 and Invalid at 255.
        /// </summary>
        private static ProfileTypeInfo CreateAutoSyncFrequencyInfo()
        {
            var m = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
            {
                { "Never", (byte)0 },
                { "Occasionally", (byte)1 },
                { "Frequent", (byte)2 },
                { "OnceADay", (byte)3 },
                { "Remote", (byte)4 },
                { "Invalid", (byte)255 },
            };
            return new ProfileTypeInfo(true, ProfileTypeInfo.GetEnumNames<AutoSyncFrequency>(), m, s => { AutoSyncFrequency v; return Enum.TryParse<AutoSyncFrequency>(s, true, out v) ? (object)v : null; });
        }
        /// <summary>
        /// Enum-backed. Values 0 to 6 are sequential, and AutoSelect jumps to 13, so the bytes 7 to
        /// 12 have no name in this map.
        /// </summary>
        private static ProfileTypeInfo CreateAutolapTriggerInfo()
        {
            var m = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
            {
                { "Time", (byte)0 },
                { "Distance", (byte)1 },
                { "PositionStart", (byte)2 },
                { "PositionLap", (byte)3 },
                { "PositionWaypoint", (byte)4 },
                { "PositionMarked", (byte)5 },
                { "Off", (byte)6 },
                { "AutoSelect", (byte)13 },
                { "Invalid", (byte)255 },
            };
            return new ProfileTypeInfo(true, ProfileTypeInfo.GetEnumNames<AutolapTrigger>(), m, s => { AutolapTrigger v; return Enum.TryParse<AutolapTrigger>(s, true, out v) ? (object)v : null; });
        }
        /// <summary>
        /// Enum-backed, with None at 0, three speed levels 1 to 3, and Invalid at 255.
        /// </summary>
        private static ProfileTypeInfo CreateAutoscrollInfo()
        {
            var m = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
            {
                { "None", (byte)0 },
                { "Slow", (byte)1 },
                { "Medium", (byte)2 },
                { "Fast", (byte)3 },
                { "Invalid", (byte)255 },
            };
            return new ProfileTypeInfo(true, ProfileTypeInfo.GetEnumNames<Autoscroll>(), m, s => { Autoscroll v; return Enum.TryParse<Autoscroll>(s, true, out v) ? (object)v : null; });
        }
        /// <summary>
        /// Enum-backed, with seven sequential byte values 0 to 6 and Invalid at 255.
        /// </summary>
        private static ProfileTypeInfo CreateBacklightModeInfo()
        {
            var m = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
            {
                { "Off", (byte)0 },
                { "Manual", (byte)1 },
                { "KeyAndMessages", (byte)2 },
                { "AutoBrightness", (byte)3 },
                { "SmartNotifications", (byte)4 },
                { "KeyAndMessagesNight", (byte)5 },
                { "KeyAndMessagesAndSmartNotifications", (byte)6 },
                { "Invalid", (byte)255 },
            };
            return new ProfileTypeInfo(true, ProfileTypeInfo.GetEnumNames<BacklightMode>(), m, s => { BacklightMode v; return Enum.TryParse<BacklightMode>(s, true, out v) ? (object)v : null; });
        }
        /// <summary>
        /// Description without an enum that names only two byte values: 0 is Infinite and 255 is
        /// Invalid. Any other byte has no name, and because the parser always returns null, only
        /// the strings "Infinite" and "Invalid" (in any case) can be turned into values.
        /// </summary>
        private static ProfileTypeInfo CreateBacklightTimeoutInfo()
        {
            var m = new Dictionary<int, string>
            {
                { 0, "Infinite" },
                { 255, "Invalid" },
            };
            return new ProfileTypeInfo(
                false,
                m,
                new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
                {
                    { "Infinite", (byte)0 },
                    { "Invalid", (byte)255 },
                },
                _ => null
            );
        }
        /// <summary>
        /// Exercise-name table with ushort codes. The codes start at 1 and run to 61, skipping 48.
        /// A lookup of 0 or 48 in the reverse map finds nothing, and Invalid is the ushort maximum,
        /// 65535.
        /// </summary>
        private static ProfileTypeInfo CreateBandedExercisesExerciseNameInfo()
        {
            var m = new Dictionary<int, string>
            {
                { 1, "AbTwist" },
                { 2, "BackExtension" },
                { 3, "BicycleCrunch" },
                { 4, "CalfRaises" },
                { 5, "ChestPress" },
                { 6, "ClamShells" },
                { 7, "Curl" },
                { 8, "Deadbug" },
                { 9, "Deadlift" },
                { 10, "DonkeyKick" },
                { 11, "ExternalRotation" },
                { 12, "ExternalRotationAt90DegreeAbduction" },
                { 13, "FacePull" },
                { 14, "FireHydrant" },
                { 15, "Fly" },
                { 16, "FrontRaise" },
                { 17, "GluteBridge" },
                { 18, "HamstringCurls" },
                { 19, "HighPlankLegLifts" },
                { 20, "HipExtension" },
                { 21, "InternalRotation" },
                { 22, "JumpingJack" },
                { 23, "KneelingCrunch" },
                { 24, "LateralBandWalks" },
                { 25, "LateralRaise" },
                { 26, "Latpull" },
                { 27, "LegAbduction" },
                { 28, "LegAdduction" },
                { 29, "LegExtension" },
                { 30, "Lunge" },
                { 31, "Plank" },
                { 32, "PullApart" },
                { 33, "PushUps" },
                { 34, "ReverseCrunch" },
                { 35, "Row" },
                { 36, "ShoulderAbduction" },
                { 37, "ShoulderExtension" },
                { 38, "ShoulderExternalRotation" },
                { 39, "ShoulderFlexionTo90Degrees" },
                { 40, "SidePlankLegLifts" },
                { 41, "SideRaise" },
                { 42, "Squat" },
                { 43, "SquatToPress" },
                { 44, "TricepExtension" },
                { 45, "TricepKickback" },
                { 46, "UprightRow" },
                { 47, "WallCrawlWithExternalRotation" },
                { 49, "LateralRaiseWheelchair" },
                { 50, "TricepsExtensionWheelchair" },
                { 51, "ChestFlyInclineWheelchair" },
                { 52, "ChestFlyDeclineWheelchair" },
                { 53, "PullDownWheelchair" },
                { 54, "StraightArmPullDownWheelchair" },
                { 55, "CurlWheelchair" },
                { 56, "OverheadCurlWheelchair" },
                { 57, "FacePullWheelchair" },
                { 58, "AroundTheWorldWheelchair" },
                { 59, "PullApartWheelchair" },
                { 60, "SideCurlWheelchair" },
                { 61, "OverheadPressWheelchair" },
                { 65535, "Invalid" },
            };
            // Name-to-value map matching the reverse map above, with each code boxed as ushort.
            // Both maps must change together when an exercise is added, or the name and number
            // lookups will disagree.
            return new ProfileTypeInfo(
                false,
                m,
                new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
                {
                    { "AbTwist", (ushort)1 },
                    { "BackExtension", (ushort)2 },
                    { "BicycleCrunch", (ushort)3 },
                    { "CalfRaises", (ushort)4 },
                    { "ChestPress", (ushort)5 },
                    { "ClamShells", (ushort)6 },
                    { "Curl", (ushort)7 },
                    { "Deadbug", (ushort)8 },
                    { "Deadlift", (ushort)9 },
                    { "DonkeyKick", (ushort)10 },
                    { "ExternalRotation", (ushort)11 },
                    { "ExternalRotationAt90DegreeAbduction", (ushort)12 },
                    { "FacePull", (ushort)13 },
                    { "FireHydrant", (ushort)14 },
                    { "Fly", (ushort)15 },
                    { "FrontRaise", (ushort)16 },
                    { "GluteBridge", (ushort)17 },
                    { "HamstringCurls", (ushort)18 },
                    { "HighPlankLegLifts", (ushort)19 },
                    { "HipExtension", (ushort)20 },
                    { "InternalRotation", (ushort)21 },
                    { "JumpingJack", (ushort)22 },
                    { "KneelingCrunch", (ushort)23 },
                    { "LateralBandWalks", (ushort)24 },
                    { "LateralRaise", (ushort)25 },
                    { "Latpull", (ushort)26 },
                    { "LegAbduction", (ushort)27 },
                    { "LegAdduction", (ushort)28 },
                    { "LegExtension", (ushort)29 },
                    { "Lunge", (ushort)30 },
                    { "Plank", (ushort)31 },
                    { "PullApart", (ushort)32 },
                    { "PushUps", (ushort)33 },
                    { "ReverseCrunch", (ushort)34 },
                    { "Row", (ushort)35 },
                    { "ShoulderAbduction", (ushort)36 },
                    { "ShoulderExtension", (ushort)37 },
                    { "ShoulderExternalRotation", (ushort)38 },
                    { "ShoulderFlexionTo90Degrees", (ushort)39 },
                    { "SidePlankLegLifts", (ushort)40 },
                    { "SideRaise", (ushort)41 },
                    { "Squat", (ushort)42 },
                    { "SquatToPress", (ushort)43 },
                    { "TricepExtension", (ushort)44 },
                    { "TricepKickback", (ushort)45 },
                    { "UprightRow", (ushort)46 },
                    { "WallCrawlWithExternalRotation", (ushort)47 },
                    { "LateralRaiseWheelchair", (ushort)49 },
                    { "TricepsExtensionWheelchair", (ushort)50 },
                    { "ChestFlyInclineWheelchair", (ushort)51 },
                    { "ChestFlyDeclineWheelchair", (ushort)52 },
                    { "PullDownWheelchair", (ushort)53 },
                    { "StraightArmPullDownWheelchair", (ushort)54 },
                    { "CurlWheelchair", (ushort)55 },
                    { "OverheadCurlWheelchair", (ushort)56 },
                    { "FacePullWheelchair", (ushort)57 },
                    { "AroundTheWorldWheelchair", (ushort)58 },
                    { "PullApartWheelchair", (ushort)59 },
                    { "SideCurlWheelchair", (ushort)60 },
                    { "OverheadPressWheelchair", (ushort)61 },
                    { "Invalid", (ushort)65535 },
                },
                _ => null
            );
        }
        /// <summary>
        /// Description without an enum for battery states. Codes 1 to 7 are sequential and 0 has no
        /// name, so a zero byte does not resolve to a state. Invalid is 255.
        /// </summary>
        private static ProfileTypeInfo CreateBatteryStatusInfo()
        {
            var m = new Dictionary<int, string>
            {
                { 1, "New" },
                { 2, "Good" },
                { 3, "Ok" },
                { 4, "Low" },
                { 5, "Critical" },
                { 6, "Charging" },
                { 7, "Unknown" },
                { 255, "Invalid" },
            };
            // Byte-typed name map with the same eight pairs as the reverse map. The parser returns
            // null for every input.
            return new ProfileTypeInfo(
                false,
                m,
                new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
                {
                    { "New", (byte)1 },
                    { "Good", (byte)2 },
                    { "Ok", (byte)3 },
                    { "Low", (byte)4 },
                    { "Critical", (byte)5 },
                    { "Charging", (byte)6 },
                    { "Unknown", (byte)7 },
                    { "Invalid", (byte)255 },
                },
                _ => null
            );
        }
        /// <summary>
        /// Exercise-name table whose codes start at 0, unlike the banded table, and run without
        /// gaps to 27. Invalid is 65535.
        /// </summary>
        private static ProfileTypeInfo CreateBattleRopeExerciseNameInfo()
        {
            var m = new Dictionary<int, string>
            {
                { 0, "AlternatingFigureEight" },
                { 1, "AlternatingJumpWave" },
                { 2, "AlternatingKneelingToStandingWave" },
                { 3, "AlternatingLungeWave" },
                { 4, "AlternatingSquatWave" },
                { 5, "AlternatingWave" },
                { 6, "AlternatingWaveWithLateralShuffle" },
                { 7, "ClapWave" },
                { 8, "DoubleArmFigureEight" },
                { 9, "DoubleArmSideToSideSnake" },
                { 10, "DoubleArmSideWave" },
                { 11, "DoubleArmSlam" },
                { 12, "DoubleArmWave" },
                { 13, "GrapplerToss" },
                { 14, "HipToss" },
                { 15, "InAndOutWave" },
                { 16, "InsideCircle" },
                { 17, "JumpingJacks" },
                { 18, "OutsideCircle" },
                { 19, "Rainbow" },
                { 20, "SidePlankWave" },
                { 21, "Sidewinder" },
                { 22, "SittingRussianTwist" },
                { 23, "SnakeWave" },
                { 24, "SplitJack" },
                { 25, "StageCoach" },
                { 26, "UltimateWarrior" },
                { 27, "UpperCuts" },
                { 65535, "Invalid" },
            };
            // ushort-typed name map mirroring the 29 reverse-map entries. With no enum and a
            // parser that always returns null, this map is the only way from a name to its code.
            return new ProfileTypeInfo(
                false,
                m,
                new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
                {
                    { "AlternatingFigureEight", (ushort)0 },
                    { "AlternatingJumpWave", (ushort)1 },
                    { "AlternatingKneelingToStandingWave", (ushort)2 },
                    { "AlternatingLungeWave", (ushort)3 },
                    { "AlternatingSquatWave", (ushort)4 },
                    { "AlternatingWave", (ushort)5 },
                    { "AlternatingWaveWithLateralShuffle", (ushort)6 },
                    { "ClapWave", (ushort)7 },
                    { "DoubleArmFigureEight", (ushort)8 },
                    { "DoubleArmSideToSideSnake", (ushort)9 },
                    { "DoubleArmSideWave", (ushort)10 },
                    { "DoubleArmSlam", (ushort)11 },
                    { "DoubleArmWave", (ushort)12 },
                    { "GrapplerToss", (ushort)13 },
                    { "HipToss", (ushort)14 },
                    { "InAndOutWave", (ushort)15 },
                    { "InsideCircle", (ushort)16 },
                    { "JumpingJacks", (ushort)17 },
                    { "OutsideCircle", (ushort)18 },
                    { "Rainbow", (ushort)19 },
                    { "SidePlankWave", (ushort)20 },
                    { "Sidewinder", (ushort)21 },
                    { "SittingRussianTwist", (ushort)22 },
                    { "SnakeWave", (ushort)23 },
                    { "SplitJack", (ushort)24 },
                    { "StageCoach", (ushort)25 },
                    { "UltimateWarrior", (ushort)26 },
                    { "UpperCuts", (ushort)27 },
                    { "Invalid", (ushort)65535 },
                },
                _ => null
            );
        }
    }
}
#pragma warning restore 1591
