/*
 * Builds the lookup tables that pair numeric codes with names for six value sets, each in its own
 * private factory that returns a new ProfileTypeInfo. Five factories fill two dictionaries
 * themselves: an int-keyed number-to-name table and a case-insensitive name-to-number table whose
 * values are boxed as the set's own integer type, ushort or uint. They mark the set as not an enum
 * and pass a parse delegate that returns null for every string. The course point factory builds
 * only the name-to-number side, with byte values, takes its number-to-name side from the
 * CoursePoint enum and parses strings with Enum.TryParse. The factories share no state, build
 * fresh dictionaries on every call and can run in any order.
 */
namespace Dynastream.Fit
{
    public static partial class ProfileTypes
    {
        // Comm Timeout Message Types

        private static ProfileTypeInfo CreateCommTimeoutTypeInfo()
        {
            // The forward table is keyed by int although the codes are ushort values; a ushort
            // converts to int implicitly, so a code read as ushort can be looked up directly, and
            // every code here (0 to 3 and 65535) fits in an int.
            var numberToName = new System.Collections.Generic.Dictionary<int, string>();
            // The indexer assignment adds or overwrites, so repeating a key later in the list
            // would silently replace the earlier name rather than throw as Dictionary.Add would.
            numberToName[0] = "WildcardPairingTimeout";
            numberToName[1] = "PairingTimeout";
            numberToName[2] = "ConnectionLost";
            numberToName[3] = "ConnectionTimeout";
            // 65535 is ushort.MaxValue, the top of the ushort range, set well apart from the
            // contiguous codes 0 to 3.
            numberToName[65535] = "Invalid";

            // OrdinalIgnoreCase compares names byte-for-byte with case folded and no culture
            // rules, so "connectionlost" and "CONNECTIONLOST" both find code 2; two names
            // differing only in case would share one key, and the later assignment would win.
            var nameToNumber = new System.Collections.Generic.Dictionary<string, object>(System.StringComparer.OrdinalIgnoreCase);
            // Each value is a boxed ushort, not an int: unboxing it with (int) throws
            // InvalidCastException, so a reader must unbox to ushort first and widen afterwards,
            // or use Convert. The parse of "3" yields the same number as the literal 3.
            nameToNumber["WildcardPairingTimeout"] = ushort.Parse("0");
            nameToNumber["PairingTimeout"] = ushort.Parse("1");
            nameToNumber["ConnectionLost"] = ushort.Parse("2");
            nameToNumber["ConnectionTimeout"] = ushort.Parse("3");
            nameToNumber["Invalid"] = ushort.Parse("65535");

            // isEnum is false, and the delegate supplied here discards its argument and returns
            // null for any string, so the two dictionaries above are the only place the codes of
            // this set are recorded.
            return new ProfileTypeInfo(isEnum: false, numberToName, nameToNumber, _ => null);
        }

        // Connectivity Capabilities

        private static ProfileTypeInfo CreateConnectivityCapabilitiesInfo()
        {
            // Every key except the Invalid 0 is a single power of two, from 1 (2^0) up to
            // 1073741824 (2^30), so each name stands for one bit of a flag word rather than one
            // whole value.
            var numberToName = new System.Collections.Generic.Dictionary<int, string>();
            // A combined value has no entry of its own: 6 is BluetoothLe (2) plus Ant (4), and
            // finding its names means testing 6 & 2 and 6 & 4 against these single-bit keys one at
            // a time, since the table has no key 6.
            numberToName[1] = "Bluetooth";
            numberToName[2] = "BluetoothLe";
            numberToName[4] = "Ant";
            numberToName[8] = "ActivityUpload";
            numberToName[16] = "CourseDownload";
            numberToName[32] = "WorkoutDownload";
            numberToName[64] = "LiveTrack";
            numberToName[128] = "WeatherConditions";
            numberToName[256] = "WeatherAlerts";
            numberToName[512] = "GpsEphemerisDownload";
            numberToName[1024] = "ExplicitArchive";
            numberToName[2048] = "SetupIncomplete";
            numberToName[4096] = "ContinueSyncAfterSoftwareUpdate";
            numberToName[8192] = "ConnectIqAppDownload";
            numberToName[16384] = "GolfCourseDownload";
            numberToName[32768] = "DeviceInitiatesSync";
            numberToName[65536] = "ConnectIqWatchAppDownload";
            numberToName[131072] = "ConnectIqWidgetDownload";
            numberToName[262144] = "ConnectIqWatchFaceDownload";
            numberToName[524288] = "ConnectIqDataFieldDownload";
            numberToName[1048576] = "ConnectIqAppManagment";
            numberToName[2097152] = "SwingSensor";
            numberToName[4194304] = "SwingSensorRemote";
            numberToName[8388608] = "IncidentDetection";
            numberToName[16777216] = "AudioPrompts";
            numberToName[33554432] = "WifiVerification";
            numberToName[67108864] = "TrueUp";
            numberToName[134217728] = "FindMyWatch";
            numberToName[268435456] = "RemoteManualSync";
            numberToName[536870912] = "LiveTrackAutoStart";
            numberToName[1073741824] = "LiveTrackMessaging";
            // Invalid is 0, the value with no bits set, where the ushort sets above use their
            // maximum 65535; it is written last, but Dictionary lookups do not depend on insertion
            // order.
            numberToName[0] = "Invalid";

            // Values are boxed uint, wide enough for a full 32-bit flag word, so readers must
            // unbox to uint; uint.Parse accepts the whole range from 0 to 4294967295.
            var nameToNumber = new System.Collections.Generic.Dictionary<string, object>(System.StringComparer.OrdinalIgnoreCase);
            // Each name here carries the same bit as in the forward table, e.g. "Ant" gives 4 and
            // 4 gives "Ant", except for the entry that exceeds the int range below.
            nameToNumber["Bluetooth"] = uint.Parse("1");
            nameToNumber["BluetoothLe"] = uint.Parse("2");
            nameToNumber["Ant"] = uint.Parse("4");
            nameToNumber["ActivityUpload"] = uint.Parse("8");
            nameToNumber["CourseDownload"] = uint.Parse("16");
            nameToNumber["WorkoutDownload"] = uint.Parse("32");
            nameToNumber["LiveTrack"] = uint.Parse("64");
            nameToNumber["WeatherConditions"] = uint.Parse("128");
            nameToNumber["WeatherAlerts"] = uint.Parse("256");
            nameToNumber["GpsEphemerisDownload"] = uint.Parse("512");
            nameToNumber["ExplicitArchive"] = uint.Parse("1024");
            nameToNumber["SetupIncomplete"] = uint.Parse("2048");
            nameToNumber["ContinueSyncAfterSoftwareUpdate"] = uint.Parse("4096");
            nameToNumber["ConnectIqAppDownload"] = uint.Parse("8192");
            nameToNumber["GolfCourseDownload"] = uint.Parse("16384");
            nameToNumber["DeviceInitiatesSync"] = uint.Parse("32768");
            nameToNumber["ConnectIqWatchAppDownload"] = uint.Parse("65536");
            nameToNumber["ConnectIqWidgetDownload"] = uint.Parse("131072");
            nameToNumber["ConnectIqWatchFaceDownload"] = uint.Parse("262144");
            nameToNumber["ConnectIqDataFieldDownload"] = uint.Parse("524288");
            nameToNumber["ConnectIqAppManagment"] = uint.Parse("1048576");
            nameToNumber["SwingSensor"] = uint.Parse("2097152");
            nameToNumber["SwingSensorRemote"] = uint.Parse("4194304");
            nameToNumber["IncidentDetection"] = uint.Parse("8388608");
            nameToNumber["AudioPrompts"] = uint.Parse("16777216");
            nameToNumber["WifiVerification"] = uint.Parse("33554432");
            nameToNumber["TrueUp"] = uint.Parse("67108864");
            nameToNumber["FindMyWatch"] = uint.Parse("134217728");
            nameToNumber["RemoteManualSync"] = uint.Parse("268435456");
            nameToNumber["LiveTrackAutoStart"] = uint.Parse("536870912");
            nameToNumber["LiveTrackMessaging"] = uint.Parse("1073741824");
            // 2147483648 is 2^31, one above int.MaxValue (2147483647); a uint holds it, and
            // InstantInput appears only in this name table, so a lookup by name finds the bit
            // while the int-keyed table above has no entry for it.
            nameToNumber["InstantInput"] = uint.Parse("2147483648");
            // Invalid maps back to 0, matching the forward table, so a flag word with no bits set
            // reads as Invalid in both directions.
            nameToNumber["Invalid"] = uint.Parse("0");

            // Built the same way as the timeout set: isEnum false, both tables passed in, and a
            // delegate that returns null for any string.
            return new ProfileTypeInfo(isEnum: false, numberToName, nameToNumber, _ => null);
        }

        // Core Exercise Names

        private static ProfileTypeInfo CreateCoreExerciseNameInfo()
        {
            // Codes run from 0 to 96 with no entries at 74, 76 and 78; a new exercise needs the
            // same number in both this table and the name table below for the two directions to
            // match.
            var numberToName = new System.Collections.Generic.Dictionary<int, string>();
            // Plain and weighted variants often sit on adjacent codes, e.g. AbsJabs at 0 and
            // WeightedAbsJabs at 1, but not always, as WeightedModifiedFrontLever at 45 is far
            // from ModifiedFrontLever at 20.
            numberToName[0] = "AbsJabs";
            numberToName[1] = "WeightedAbsJabs";
            numberToName[2] = "AlternatingPlateReach";
            numberToName[3] = "BarbellRollout";
            numberToName[4] = "WeightedBarbellRollout";
            numberToName[5] = "BodyBarObliqueTwist";
            numberToName[6] = "CableCorePress";
            numberToName[7] = "CableSideBend";
            numberToName[8] = "SideBend";
            numberToName[9] = "WeightedSideBend";
            numberToName[10] = "CrescentCircle";
            numberToName[11] = "WeightedCrescentCircle";
            numberToName[12] = "CyclingRussianTwist";
            numberToName[13] = "WeightedCyclingRussianTwist";
            numberToName[14] = "ElevatedFeetRussianTwist";
            numberToName[15] = "WeightedElevatedFeetRussianTwist";
            numberToName[16] = "HalfTurkishGetUp";
            numberToName[17] = "KettlebellWindmill";
            numberToName[18] = "KneelingAbWheel";
            numberToName[19] = "WeightedKneelingAbWheel";
            numberToName[20] = "ModifiedFrontLever";
            numberToName[21] = "OpenKneeTucks";
            numberToName[22] = "WeightedOpenKneeTucks";
            numberToName[23] = "SideAbsLegLift";
            numberToName[24] = "WeightedSideAbsLegLift";
            numberToName[25] = "SwissBallJackknife";
            numberToName[26] = "WeightedSwissBallJackknife";
            numberToName[27] = "SwissBallPike";
            numberToName[28] = "WeightedSwissBallPike";
            numberToName[29] = "SwissBallRollout";
            numberToName[30] = "WeightedSwissBallRollout";
            numberToName[31] = "TriangleHipPress";
            numberToName[32] = "WeightedTriangleHipPress";
            numberToName[33] = "TrxSuspendedJackknife";
            numberToName[34] = "WeightedTrxSuspendedJackknife";
            numberToName[35] = "UBoat";
            numberToName[36] = "WeightedUBoat";
            numberToName[37] = "WindmillSwitches";
            numberToName[38] = "WeightedWindmillSwitches";
            numberToName[39] = "AlternatingSlideOut";
            numberToName[40] = "WeightedAlternatingSlideOut";
            numberToName[41] = "GhdBackExtensions";
            numberToName[42] = "WeightedGhdBackExtensions";
            numberToName[43] = "OverheadWalk";
            numberToName[44] = "Inchworm";
            numberToName[45] = "WeightedModifiedFrontLever";
            numberToName[46] = "RussianTwist";
            numberToName[47] = "AbdominalLegRotations";
            numberToName[48] = "ArmAndLegExtensionOnKnees";
            numberToName[49] = "Bicycle";
            numberToName[50] = "BicepCurlWithLegExtension";
            numberToName[51] = "CatCow";
            numberToName[52] = "Corkscrew";
            numberToName[53] = "CrissCross";
            numberToName[54] = "CrissCrossWithBall";
            numberToName[55] = "DoubleLegStretch";
            numberToName[56] = "KneeFolds";
            numberToName[57] = "LowerLift";
            numberToName[58] = "NeckPull";
            numberToName[59] = "PelvicClocks";
            numberToName[60] = "RollOver";
            numberToName[61] = "RollUp";
            numberToName[62] = "Rolling";
            numberToName[63] = "Rowing1";
            numberToName[64] = "Rowing2";
            numberToName[65] = "Scissors";
            numberToName[66] = "SingleLegCircles";
            numberToName[67] = "SingleLegStretch";
            numberToName[68] = "SnakeTwist1And2";
            numberToName[69] = "Swan";
            numberToName[70] = "Swimming";
            numberToName[71] = "Teaser";
            numberToName[72] = "TheHundred";
            numberToName[73] = "BicepCurlWithLegExtensionWithWeights";
            // The sequence steps over 74, 76 and 78 around here; looking up any of those numbers
            // finds no name, and the name table below skips the same three numbers.
            numberToName[75] = "HangingLSit";
            numberToName[77] = "LowerLiftWithWeights";
            numberToName[79] = "RingLSit";
            numberToName[80] = "Rowing1WithWeights";
            numberToName[81] = "Rowing2WithWeights";
            numberToName[82] = "ScissorsWithWeights";
            numberToName[83] = "SingleLegStretchWithWeights";
            numberToName[84] = "ToesToElbows";
            numberToName[85] = "WeightedCrissCross";
            numberToName[86] = "WeightedDoubleLegStretch";
            numberToName[87] = "WeightedTheHundred";
            numberToName[88] = "LSit";
            numberToName[89] = "TurkishGetUp";
            numberToName[90] = "WeightedRingLSit";
            numberToName[91] = "WeightedHangingLSit";
            numberToName[92] = "WeightedLSit";
            numberToName[93] = "SideBendLowWheelchair";
            numberToName[94] = "SideBendMidWheelchair";
            numberToName[95] = "SideBendHighWheelchair";
            numberToName[96] = "SeatedSideBend";
            // 65535 is ushort.MaxValue, far above the highest exercise code 96.
            numberToName[65535] = "Invalid";

            // Mirrors the forward table entry for entry, with names compared under
            // OrdinalIgnoreCase and values boxed as ushort, so reads must unbox to ushort.
            var nameToNumber = new System.Collections.Generic.Dictionary<string, object>(System.StringComparer.OrdinalIgnoreCase);
            // "absjabs" finds the same boxed ushort 0 as "AbsJabs" because of the comparer above.
            nameToNumber["AbsJabs"] = ushort.Parse("0");
            nameToNumber["WeightedAbsJabs"] = ushort.Parse("1");
            nameToNumber["AlternatingPlateReach"] = ushort.Parse("2");
            nameToNumber["BarbellRollout"] = ushort.Parse("3");
            nameToNumber["WeightedBarbellRollout"] = ushort.Parse("4");
            nameToNumber["BodyBarObliqueTwist"] = ushort.Parse("5");
            nameToNumber["CableCorePress"] = ushort.Parse("6");
            nameToNumber["CableSideBend"] = ushort.Parse("7");
            nameToNumber["SideBend"] = ushort.Parse("8");
            nameToNumber["WeightedSideBend"] = ushort.Parse("9");
            nameToNumber["CrescentCircle"] = ushort.Parse("10");
            nameToNumber["WeightedCrescentCircle"] = ushort.Parse("11");
            nameToNumber["CyclingRussianTwist"] = ushort.Parse("12");
            nameToNumber["WeightedCyclingRussianTwist"] = ushort.Parse("13");
            nameToNumber["ElevatedFeetRussianTwist"] = ushort.Parse("14");
            nameToNumber["WeightedElevatedFeetRussianTwist"] = ushort.Parse("15");
            nameToNumber["HalfTurkishGetUp"] = ushort.Parse("16");
            nameToNumber["KettlebellWindmill"] = ushort.Parse("17");
            nameToNumber["KneelingAbWheel"] = ushort.Parse("18");
            nameToNumber["WeightedKneelingAbWheel"] = ushort.Parse("19");
            nameToNumber["ModifiedFrontLever"] = ushort.Parse("20");
            nameToNumber["OpenKneeTucks"] = ushort.Parse("21");
            nameToNumber["WeightedOpenKneeTucks"] = ushort.Parse("22");
            nameToNumber["SideAbsLegLift"] = ushort.Parse("23");
            nameToNumber["WeightedSideAbsLegLift"] = ushort.Parse("24");
            nameToNumber["SwissBallJackknife"] = ushort.Parse("25");
            nameToNumber["WeightedSwissBallJackknife"] = ushort.Parse("26");
            nameToNumber["SwissBallPike"] = ushort.Parse("27");
            nameToNumber["WeightedSwissBallPike"] = ushort.Parse("28");
            nameToNumber["SwissBallRollout"] = ushort.Parse("29");
            nameToNumber["WeightedSwissBallRollout"] = ushort.Parse("30");
            nameToNumber["TriangleHipPress"] = ushort.Parse("31");
            nameToNumber["WeightedTriangleHipPress"] = ushort.Parse("32");
            nameToNumber["TrxSuspendedJackknife"] = ushort.Parse("33");
            nameToNumber["WeightedTrxSuspendedJackknife"] = ushort.Parse("34");
            nameToNumber["UBoat"] = ushort.Parse("35");
            nameToNumber["WeightedUBoat"] = ushort.Parse("36");
            nameToNumber["WindmillSwitches"] = ushort.Parse("37");
            nameToNumber["WeightedWindmillSwitches"] = ushort.Parse("38");
            nameToNumber["AlternatingSlideOut"] = ushort.Parse("39");
            nameToNumber["WeightedAlternatingSlideOut"] = ushort.Parse("40");
            nameToNumber["GhdBackExtensions"] = ushort.Parse("41");
            nameToNumber["WeightedGhdBackExtensions"] = ushort.Parse("42");
            nameToNumber["OverheadWalk"] = ushort.Parse("43");
            nameToNumber["Inchworm"] = ushort.Parse("44");
            nameToNumber["WeightedModifiedFrontLever"] = ushort.Parse("45");
            nameToNumber["RussianTwist"] = ushort.Parse("46");
            nameToNumber["AbdominalLegRotations"] = ushort.Parse("47");
            nameToNumber["ArmAndLegExtensionOnKnees"] = ushort.Parse("48");
            nameToNumber["Bicycle"] = ushort.Parse("49");
            nameToNumber["BicepCurlWithLegExtension"] = ushort.Parse("50");
            nameToNumber["CatCow"] = ushort.Parse("51");
            nameToNumber["Corkscrew"] = ushort.Parse("52");
            nameToNumber["CrissCross"] = ushort.Parse("53");
            nameToNumber["CrissCrossWithBall"] = ushort.Parse("54");
            nameToNumber["DoubleLegStretch"] = ushort.Parse("55");
            nameToNumber["KneeFolds"] = ushort.Parse("56");
            nameToNumber["LowerLift"] = ushort.Parse("57");
            nameToNumber["NeckPull"] = ushort.Parse("58");
            nameToNumber["PelvicClocks"] = ushort.Parse("59");
            nameToNumber["RollOver"] = ushort.Parse("60");
            nameToNumber["RollUp"] = ushort.Parse("61");
            nameToNumber["Rolling"] = ushort.Parse("62");
            nameToNumber["Rowing1"] = ushort.Parse("63");
            nameToNumber["Rowing2"] = ushort.Parse("64");
            nameToNumber["Scissors"] = ushort.Parse("65");
            nameToNumber["SingleLegCircles"] = ushort.Parse("66");
            nameToNumber["SingleLegStretch"] = ushort.Parse("67");
            nameToNumber["SnakeTwist1And2"] = ushort.Parse("68");
            nameToNumber["Swan"] = ushort.Parse("69");
            nameToNumber["Swimming"] = ushort.Parse("70");
            nameToNumber["Teaser"] = ushort.Parse("71");
            nameToNumber["TheHundred"] = ushort.Parse("72");
            nameToNumber["BicepCurlWithLegExtensionWithWeights"] = ushort.Parse("73");
            // 74 is skipped between 73 and 75, as are 76 and 78 just below, the same gaps as in
            // the forward table.
            nameToNumber["HangingLSit"] = ushort.Parse("75");
            nameToNumber["LowerLiftWithWeights"] = ushort.Parse("77");
            nameToNumber["RingLSit"] = ushort.Parse("79");
            nameToNumber["Rowing1WithWeights"] = ushort.Parse("80");
            nameToNumber["Rowing2WithWeights"] = ushort.Parse("81");
            nameToNumber["ScissorsWithWeights"] = ushort.Parse("82");
            nameToNumber["SingleLegStretchWithWeights"] = ushort.Parse("83");
            nameToNumber["ToesToElbows"] = ushort.Parse("84");
            nameToNumber["WeightedCrissCross"] = ushort.Parse("85");
            nameToNumber["WeightedDoubleLegStretch"] = ushort.Parse("86");
            nameToNumber["WeightedTheHundred"] = ushort.Parse("87");
            nameToNumber["LSit"] = ushort.Parse("88");
            nameToNumber["TurkishGetUp"] = ushort.Parse("89");
            nameToNumber["WeightedRingLSit"] = ushort.Parse("90");
            nameToNumber["WeightedHangingLSit"] = ushort.Parse("91");
            nameToNumber["WeightedLSit"] = ushort.Parse("92");
            nameToNumber["SideBendLowWheelchair"] = ushort.Parse("93");
            nameToNumber["SideBendMidWheelchair"] = ushort.Parse("94");
            nameToNumber["SideBendHighWheelchair"] = ushort.Parse("95");
            nameToNumber["SeatedSideBend"] = ushort.Parse("96");
            // Invalid maps back to 65535, the same ushort.MaxValue used in the forward table.
            nameToNumber["Invalid"] = ushort.Parse("65535");

            // Non-enum like the other exercise set: the delegate returns null for any string and
            // only the tables carry the codes.
            return new ProfileTypeInfo(isEnum: false, numberToName, nameToNumber, _ => null);
        }

        // Course Capabilities

        private static ProfileTypeInfo CreateCourseCapabilitiesInfo()
        {
            // Keys are single bits from 1 to 4096 plus the Invalid 0; a combined value such as 12
            // (Time 4 plus Distance 8) has no entry and has to be split into its bits before
            // lookup.
            var numberToName = new System.Collections.Generic.Dictionary<int, string>();
            numberToName[1] = "Processed";
            numberToName[2] = "Valid";
            numberToName[4] = "Time";
            numberToName[8] = "Distance";
            numberToName[16] = "Position";
            numberToName[32] = "HeartRate";
            numberToName[64] = "Power";
            numberToName[128] = "Cadence";
            numberToName[256] = "Training";
            numberToName[512] = "Navigation";
            numberToName[1024] = "Bikeway";
            // 2048 (2^11) is absent, so the jump from Bikeway at 1024 to Aviation at 4096 leaves
            // bit 11 with no name in either table.
            numberToName[4096] = "Aviation";
            // As in the connectivity set, Invalid is 0, the value with no bits set.
            numberToName[0] = "Invalid";

            // Values are boxed uint and mirror the forward table, including the missing 2048.
            var nameToNumber = new System.Collections.Generic.Dictionary<string, object>(System.StringComparer.OrdinalIgnoreCase);
            nameToNumber["Processed"] = uint.Parse("1");
            nameToNumber["Valid"] = uint.Parse("2");
            nameToNumber["Time"] = uint.Parse("4");
            nameToNumber["Distance"] = uint.Parse("8");
            nameToNumber["Position"] = uint.Parse("16");
            nameToNumber["HeartRate"] = uint.Parse("32");
            nameToNumber["Power"] = uint.Parse("64");
            nameToNumber["Cadence"] = uint.Parse("128");
            nameToNumber["Training"] = uint.Parse("256");
            nameToNumber["Navigation"] = uint.Parse("512");
            nameToNumber["Bikeway"] = uint.Parse("1024");
            nameToNumber["Aviation"] = uint.Parse("4096");
            // Invalid maps back to 0 here as well.
            nameToNumber["Invalid"] = uint.Parse("0");

            // isEnum false with a delegate that returns null for any string, like the other flag
            // set.
            return new ProfileTypeInfo(isEnum: false, numberToName, nameToNumber, _ => null);
        }

        // Course Point Types

        private static ProfileTypeInfo CreateCoursePointInfo()
        {
            // Only the name-to-number direction is built by hand here; the number-to-name side
            // comes from ProfileTypeInfo.GetEnumNames<CoursePoint>() in the return statement.
            var lookup = new System.Collections.Generic.Dictionary<string, object>(System.StringComparer.OrdinalIgnoreCase);
            // The (byte) cast turns each int literal into a byte at compile time, so every value
            // is a boxed byte and must be unboxed as byte, e.g. (byte)lookup["Summit"] gives 1.
            lookup["Generic"] = (byte)0;
            lookup["Summit"] = (byte)1;
            lookup["Valley"] = (byte)2;
            lookup["Water"] = (byte)3;
            lookup["Food"] = (byte)4;
            lookup["Danger"] = (byte)5;
            lookup["Left"] = (byte)6;
            lookup["Right"] = (byte)7;
            lookup["Straight"] = (byte)8;
            lookup["FirstAid"] = (byte)9;
            lookup["FourthCategory"] = (byte)10;
            lookup["ThirdCategory"] = (byte)11;
            lookup["SecondCategory"] = (byte)12;
            lookup["FirstCategory"] = (byte)13;
            lookup["HorsCategory"] = (byte)14;
            lookup["Sprint"] = (byte)15;
            lookup["LeftFork"] = (byte)16;
            lookup["RightFork"] = (byte)17;
            lookup["MiddleFork"] = (byte)18;
            lookup["SlightLeft"] = (byte)19;
            lookup["SharpLeft"] = (byte)20;
            lookup["SlightRight"] = (byte)21;
            lookup["SharpRight"] = (byte)22;
            lookup["UTurn"] = (byte)23;
            lookup["SegmentStart"] = (byte)24;
            lookup["SegmentEnd"] = (byte)25;
            // Codes skip 26 between SegmentEnd at 25 and Campsite at 27, so no name in this table
            // maps to 26.
            lookup["Campsite"] = (byte)27;
            lookup["AidStation"] = (byte)28;
            lookup["RestArea"] = (byte)29;
            lookup["GeneralDistance"] = (byte)30;
            lookup["Service"] = (byte)31;
            lookup["EnergyGel"] = (byte)32;
            lookup["SportsDrink"] = (byte)33;
            lookup["MileMarker"] = (byte)34;
            lookup["Checkpoint"] = (byte)35;
            lookup["Shelter"] = (byte)36;
            lookup["MeetingSpot"] = (byte)37;
            lookup["Overlook"] = (byte)38;
            lookup["Toilet"] = (byte)39;
            lookup["Shower"] = (byte)40;
            lookup["Gear"] = (byte)41;
            lookup["SharpCurve"] = (byte)42;
            lookup["SteepIncline"] = (byte)43;
            lookup["Tunnel"] = (byte)44;
            lookup["Bridge"] = (byte)45;
            lookup["Obstacle"] = (byte)46;
            lookup["Crossing"] = (byte)47;
            lookup["Store"] = (byte)48;
            lookup["Transition"] = (byte)49;
            lookup["Navaid"] = (byte)50;
            lookup["Transport"] = (byte)51;
            lookup["Alert"] = (byte)52;
            lookup["Info"] = (byte)53;
            // 255 is byte.MaxValue, the top of the byte range, well above the last listed code 53.
            lookup["Invalid"] = (byte)255;
            // isEnum is true only here; the names come from the CoursePoint enum type rather than
            // a hand-built dictionary, so if the enum and this lookup listed different members or
            // numbers, the two directions would disagree.
            return new ProfileTypeInfo(isEnum: true, ProfileTypeInfo.GetEnumNames<CoursePoint>(), lookup, s =>
            {
                // Enum.TryParse with ignoreCase accepts member names in any case and also numeric
                // strings, so "summit" and "1" both yield the member whose value is 1, and a
                // number with no member, such as "200", also parses successfully.
                CoursePoint val;
                // The (object) cast boxes the enum so both branches of the conditional share a
                // type with null; a failed parse returns null rather than throwing, and a success
                // returns a boxed CoursePoint, not the boxed byte stored in lookup.
                return System.Enum.TryParse(s, ignoreCase: true, out val) ? (object)val : null;
            });
        }

        // Crunch Exercise Names

        private static ProfileTypeInfo CreateCrunchExerciseNameInfo()
        {
            // Codes run from 0 to 86 with a single gap at 85; as in the core set, a new entry
            // needs the same number in both tables.
            var numberToName = new System.Collections.Generic.Dictionary<int, string>();
            // BicycleCrunch sits at 0 while WeightedBicycleCrunch is at 78, so weighted variants
            // are not always next to their plain form.
            numberToName[0] = "BicycleCrunch";
            numberToName[1] = "CableCrunch";
            numberToName[2] = "CircularArmCrunch";
            numberToName[3] = "CrossedArmsCrunch";
            numberToName[4] = "WeightedCrossedArmsCrunch";
            numberToName[5] = "CrossLegReverseCrunch";
            numberToName[6] = "WeightedCrossLegReverseCrunch";
            numberToName[7] = "CrunchChop";
            numberToName[8] = "WeightedCrunchChop";
            numberToName[9] = "DoubleCrunch";
            numberToName[10] = "WeightedDoubleCrunch";
            numberToName[11] = "ElbowToKneeCrunch";
            numberToName[12] = "WeightedElbowToKneeCrunch";
            numberToName[13] = "FlutterKicks";
            numberToName[14] = "WeightedFlutterKicks";
            numberToName[15] = "FoamRollerReverseCrunchOnBench";
            numberToName[16] = "WeightedFoamRollerReverseCrunchOnBench";
            numberToName[17] = "FoamRollerReverseCrunchWithDumbbell";
            numberToName[18] = "FoamRollerReverseCrunchWithMedicineBall";
            numberToName[19] = "FrogPress";
            numberToName[20] = "HangingKneeRaiseObliqueCrunch";
            numberToName[21] = "WeightedHangingKneeRaiseObliqueCrunch";
            numberToName[22] = "HipCrossover";
            numberToName[23] = "WeightedHipCrossover";
            numberToName[24] = "HollowRock";
            numberToName[25] = "WeightedHollowRock";
            numberToName[26] = "InclineReverseCrunch";
            numberToName[27] = "WeightedInclineReverseCrunch";
            numberToName[28] = "KneelingCableCrunch";
            numberToName[29] = "KneelingCrossCrunch";
            numberToName[30] = "WeightedKneelingCrossCrunch";
            numberToName[31] = "KneelingObliqueCableCrunch";
            numberToName[32] = "KneesToElbow";
            numberToName[33] = "LegExtensions";
            numberToName[34] = "WeightedLegExtensions";
            numberToName[35] = "LegLevers";
            numberToName[36] = "McgillCurlUp";
            numberToName[37] = "WeightedMcgillCurlUp";
            numberToName[38] = "ModifiedPilatesRollUpWithBall";
            numberToName[39] = "WeightedModifiedPilatesRollUpWithBall";
            numberToName[40] = "PilatesCrunch";
            numberToName[41] = "WeightedPilatesCrunch";
            numberToName[42] = "PilatesRollUpWithBall";
            numberToName[43] = "WeightedPilatesRollUpWithBall";
            numberToName[44] = "RaisedLegsCrunch";
            numberToName[45] = "WeightedRaisedLegsCrunch";
            numberToName[46] = "ReverseCrunch";
            numberToName[47] = "WeightedReverseCrunch";
            numberToName[48] = "ReverseCrunchOnABench";
            numberToName[49] = "WeightedReverseCrunchOnABench";
            numberToName[50] = "ReverseCurlAndLift";
            numberToName[51] = "WeightedReverseCurlAndLift";
            numberToName[52] = "RotationalLift";
            numberToName[53] = "WeightedRotationalLift";
            numberToName[54] = "SeatedAlternatingReverseCrunch";
            numberToName[55] = "WeightedSeatedAlternatingReverseCrunch";
            numberToName[56] = "SeatedLegU";
            numberToName[57] = "WeightedSeatedLegU";
            numberToName[58] = "SideToSideCrunchAndWeave";
            numberToName[59] = "WeightedSideToSideCrunchAndWeave";
            numberToName[60] = "SingleLegReverseCrunch";
            numberToName[61] = "WeightedSingleLegReverseCrunch";
            numberToName[62] = "SkaterCrunchCross";
            numberToName[63] = "WeightedSkaterCrunchCross";
            numberToName[64] = "StandingCableCrunch";
            numberToName[65] = "StandingSideCrunch";
            numberToName[66] = "StepClimb";
            numberToName[67] = "WeightedStepClimb";
            numberToName[68] = "SwissBallCrunch";
            numberToName[69] = "SwissBallReverseCrunch";
            numberToName[70] = "WeightedSwissBallReverseCrunch";
            numberToName[71] = "SwissBallRussianTwist";
            numberToName[72] = "WeightedSwissBallRussianTwist";
            numberToName[73] = "SwissBallSideCrunch";
            numberToName[74] = "WeightedSwissBallSideCrunch";
            numberToName[75] = "ThoracicCrunchesOnFoamRoller";
            numberToName[76] = "WeightedThoracicCrunchesOnFoamRoller";
            numberToName[77] = "TricepsCrunch";
            numberToName[78] = "WeightedBicycleCrunch";
            numberToName[79] = "WeightedCrunch";
            numberToName[80] = "WeightedSwissBallCrunch";
            numberToName[81] = "ToesToBar";
            numberToName[82] = "WeightedToesToBar";
            numberToName[83] = "Crunch";
            numberToName[84] = "StraightLegCrunchWithBall";
            // 85 is skipped: StraightLegCrunchWithBall is 84 and LegClimbCrunch is 86, so a lookup
            // of 85 finds no name.
            numberToName[86] = "LegClimbCrunch";
            // 65535 is ushort.MaxValue, far above the highest crunch code 86.
            numberToName[65535] = "Invalid";

            // Mirrors the forward table entry for entry under OrdinalIgnoreCase, with values boxed
            // as ushort.
            var nameToNumber = new System.Collections.Generic.Dictionary<string, object>(System.StringComparer.OrdinalIgnoreCase);
            // "bicyclecrunch" and "BicycleCrunch" both return the boxed ushort 0.
            nameToNumber["BicycleCrunch"] = ushort.Parse("0");
            nameToNumber["CableCrunch"] = ushort.Parse("1");
            nameToNumber["CircularArmCrunch"] = ushort.Parse("2");
            nameToNumber["CrossedArmsCrunch"] = ushort.Parse("3");
            nameToNumber["WeightedCrossedArmsCrunch"] = ushort.Parse("4");
            nameToNumber["CrossLegReverseCrunch"] = ushort.Parse("5");
            nameToNumber["WeightedCrossLegReverseCrunch"] = ushort.Parse("6");
            nameToNumber["CrunchChop"] = ushort.Parse("7");
            nameToNumber["WeightedCrunchChop"] = ushort.Parse("8");
            nameToNumber["DoubleCrunch"] = ushort.Parse("9");
            nameToNumber["WeightedDoubleCrunch"] = ushort.Parse("10");
            nameToNumber["ElbowToKneeCrunch"] = ushort.Parse("11");
            nameToNumber["WeightedElbowToKneeCrunch"] = ushort.Parse("12");
            nameToNumber["FlutterKicks"] = ushort.Parse("13");
            nameToNumber["WeightedFlutterKicks"] = ushort.Parse("14");
            nameToNumber["FoamRollerReverseCrunchOnBench"] = ushort.Parse("15");
            nameToNumber["WeightedFoamRollerReverseCrunchOnBench"] = ushort.Parse("16");
            nameToNumber["FoamRollerReverseCrunchWithDumbbell"] = ushort.Parse("17");
            nameToNumber["FoamRollerReverseCrunchWithMedicineBall"] = ushort.Parse("18");
            nameToNumber["FrogPress"] = ushort.Parse("19");
            nameToNumber["HangingKneeRaiseObliqueCrunch"] = ushort.Parse("20");
            nameToNumber["WeightedHangingKneeRaiseObliqueCrunch"] = ushort.Parse("21");
            nameToNumber["HipCrossover"] = ushort.Parse("22");
            nameToNumber["WeightedHipCrossover"] = ushort.Parse("23");
            nameToNumber["HollowRock"] = ushort.Parse("24");
            nameToNumber["WeightedHollowRock"] = ushort.Parse("25");
            nameToNumber["InclineReverseCrunch"] = ushort.Parse("26");
            nameToNumber["WeightedInclineReverseCrunch"] = ushort.Parse("27");
            nameToNumber["KneelingCableCrunch"] = ushort.Parse("28");
            nameToNumber["KneelingCrossCrunch"] = ushort.Parse("29");
            nameToNumber["WeightedKneelingCrossCrunch"] = ushort.Parse("30");
            nameToNumber["KneelingObliqueCableCrunch"] = ushort.Parse("31");
            nameToNumber["KneesToElbow"] = ushort.Parse("32");
            nameToNumber["LegExtensions"] = ushort.Parse("33");
            nameToNumber["WeightedLegExtensions"] = ushort.Parse("34");
            nameToNumber["LegLevers"] = ushort.Parse("35");
            nameToNumber["McgillCurlUp"] = ushort.Parse("36");
            nameToNumber["WeightedMcgillCurlUp"] = ushort.Parse("37");
            nameToNumber["ModifiedPilatesRollUpWithBall"] = ushort.Parse("38");
            nameToNumber["WeightedModifiedPilatesRollUpWithBall"] = ushort.Parse("39");
            nameToNumber["PilatesCrunch"] = ushort.Parse("40");
            nameToNumber["WeightedPilatesCrunch"] = ushort.Parse("41");
            nameToNumber["PilatesRollUpWithBall"] = ushort.Parse("42");
            nameToNumber["WeightedPilatesRollUpWithBall"] = ushort.Parse("43");
            nameToNumber["RaisedLegsCrunch"] = ushort.Parse("44");
            nameToNumber["WeightedRaisedLegsCrunch"] = ushort.Parse("45");
            nameToNumber["ReverseCrunch"] = ushort.Parse("46");
            nameToNumber["WeightedReverseCrunch"] = ushort.Parse("47");
            nameToNumber["ReverseCrunchOnABench"] = ushort.Parse("48");
            nameToNumber["WeightedReverseCrunchOnABench"] = ushort.Parse("49");
            nameToNumber["ReverseCurlAndLift"] = ushort.Parse("50");
            nameToNumber["WeightedReverseCurlAndLift"] = ushort.Parse("51");
            nameToNumber["RotationalLift"] = ushort.Parse("52");
            nameToNumber["WeightedRotationalLift"] = ushort.Parse("53");
            nameToNumber["SeatedAlternatingReverseCrunch"] = ushort.Parse("54");
            nameToNumber["WeightedSeatedAlternatingReverseCrunch"] = ushort.Parse("55");
            nameToNumber["SeatedLegU"] = ushort.Parse("56");
            nameToNumber["WeightedSeatedLegU"] = ushort.Parse("57");
            nameToNumber["SideToSideCrunchAndWeave"] = ushort.Parse("58");
            nameToNumber["WeightedSideToSideCrunchAndWeave"] = ushort.Parse("59");
            nameToNumber["SingleLegReverseCrunch"] = ushort.Parse("60");
            nameToNumber["WeightedSingleLegReverseCrunch"] = ushort.Parse("61");
            nameToNumber["SkaterCrunchCross"] = ushort.Parse("62");
            nameToNumber["WeightedSkaterCrunchCross"] = ushort.Parse("63");
            nameToNumber["StandingCableCrunch"] = ushort.Parse("64");
            nameToNumber["StandingSideCrunch"] = ushort.Parse("65");
            nameToNumber["StepClimb"] = ushort.Parse("66");
            nameToNumber["WeightedStepClimb"] = ushort.Parse("67");
            nameToNumber["SwissBallCrunch"] = ushort.Parse("68");
            nameToNumber["SwissBallReverseCrunch"] = ushort.Parse("69");
            nameToNumber["WeightedSwissBallReverseCrunch"] = ushort.Parse("70");
            nameToNumber["SwissBallRussianTwist"] = ushort.Parse("71");
            nameToNumber["WeightedSwissBallRussianTwist"] = ushort.Parse("72");
            nameToNumber["SwissBallSideCrunch"] = ushort.Parse("73");
            nameToNumber["WeightedSwissBallSideCrunch"] = ushort.Parse("74");
            nameToNumber["ThoracicCrunchesOnFoamRoller"] = ushort.Parse("75");
            nameToNumber["WeightedThoracicCrunchesOnFoamRoller"] = ushort.Parse("76");
            nameToNumber["TricepsCrunch"] = ushort.Parse("77");
            nameToNumber["WeightedBicycleCrunch"] = ushort.Parse("78");
            nameToNumber["WeightedCrunch"] = ushort.Parse("79");
            nameToNumber["WeightedSwissBallCrunch"] = ushort.Parse("80");
            nameToNumber["ToesToBar"] = ushort.Parse("81");
            nameToNumber["WeightedToesToBar"] = ushort.Parse("82");
            nameToNumber["Crunch"] = ushort.Parse("83");
            nameToNumber["StraightLegCrunchWithBall"] = ushort.Parse("84");
            // 86 follows 84 directly here too, so the name table leaves out 85 just as the forward
            // table does.
            nameToNumber["LegClimbCrunch"] = ushort.Parse("86");
            nameToNumber["Invalid"] = ushort.Parse("65535");

            // isEnum false with a delegate that returns null for any string; the two dictionaries
            // alone carry the crunch codes.
            return new ProfileTypeInfo(isEnum: false, numberToName, nameToNumber, _ => null);
        }
    }
}
