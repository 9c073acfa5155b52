/*
 * Builds lookup data for five profile types. Each factory returns a new ProfileTypeInfo made from
 * three parts: a number-to-name dictionary, a case-insensitive name-to-value dictionary and a
 * function that turns text into a value. The two exercise-name factories write out both
 * dictionaries by hand with values boxed as ushort, pass false, and supply a parser that yields
 * null for any text. The three enum-backed factories write only the name-to-value dictionary by
 * hand, with values boxed as byte. They take the number-to-name side from
 * ProfileTypeInfo.GetEnumNames for the matching enum, pass true, and parse text with Enum.TryParse
 * ignoring case. Every call allocates fresh dictionaries and fills them completely before the
 * ProfileTypeInfo is constructed.
 */
using System;
using System.Collections.Generic;

namespace Dynastream.Fit
{
    /// <summary>
    /// Implements the Profile Types readonly data object.
    /// </summary>
    public static partial class ProfileTypes
    {
        /// <summary>
        /// Fills both directions of the pose table. The numbers run densely from 0 to 115 in the
        /// same order in both dictionaries, with Invalid set apart at 65535. Both dictionaries are
        /// written by hand and neither is derived from the other, so a new pose must be added to
        /// each with the same number and spelling. The next free number is 116.
        /// </summary>
        private static ProfileTypeInfo CreatePoseExerciseNameInfo()
        {
            // Keys are ints compared by exact value, so 87 gives "DeepBreathingWheelchair" while
            // 116 or 1000 are simply absent. Dictionary.Add throws ArgumentException on a repeated
            // key, so a number entered twice makes this whole method throw instead of overwriting
            // the earlier name.
            Dictionary<int, string> nameByValue = new Dictionary<int, string>();
            nameByValue.Add(0, "AllFours");
            nameByValue.Add(1, "AnkleToKnee");
            nameByValue.Add(2, "BabyCobra");
            nameByValue.Add(3, "Boat");
            nameByValue.Add(4, "BoundAngle");
            nameByValue.Add(5, "BoundSeatedSingleLegForwardBend");
            nameByValue.Add(6, "Bow");
            nameByValue.Add(7, "BowedHalfMoon");
            nameByValue.Add(8, "Bridge");
            nameByValue.Add(9, "Cat");
            nameByValue.Add(10, "Chair");
            nameByValue.Add(11, "Childs");
            nameByValue.Add(12, "Corpse");
            nameByValue.Add(13, "CowFace");
            nameByValue.Add(14, "Cow");
            nameByValue.Add(15, "DevotionalWarrior");
            nameByValue.Add(16, "DolphinPlank");
            nameByValue.Add(17, "Dolphin");
            nameByValue.Add(18, "DownDogKneeToNose");
            nameByValue.Add(19, "DownDogSplit");
            nameByValue.Add(20, "DownDogSplitOpenHipBentKnee");
            nameByValue.Add(21, "DownwardFacingDog");
            nameByValue.Add(22, "Eagle");
            nameByValue.Add(23, "EasySeated");
            nameByValue.Add(24, "ExtendedPuppy");
            nameByValue.Add(25, "ExtendedSideAngle");
            nameByValue.Add(26, "Fish");
            nameByValue.Add(27, "FourLimbedStaff");
            nameByValue.Add(28, "FullSplit");
            nameByValue.Add(29, "Gate");
            nameByValue.Add(30, "HalfChairHalfAnkleToKnee");
            nameByValue.Add(31, "HalfMoon");
            nameByValue.Add(32, "HeadToKnee");
            nameByValue.Add(33, "Heron");
            nameByValue.Add(34, "Heros");
            nameByValue.Add(35, "HighLunge");
            nameByValue.Add(36, "KneesChestChin");
            nameByValue.Add(37, "Lizard");
            nameByValue.Add(38, "Locust");
            nameByValue.Add(39, "LowLunge");
            nameByValue.Add(40, "LowLungeTwist");
            nameByValue.Add(41, "LowLungeWithKneeDown");
            nameByValue.Add(42, "Mermaid");
            nameByValue.Add(43, "Mountain");
            nameByValue.Add(44, "OneLeggedDownwardFacingPoseOpenHipBentKnee");
            nameByValue.Add(45, "OneLeggedPigeon");
            nameByValue.Add(46, "PeacefulWarrior");
            nameByValue.Add(47, "Plank");
            nameByValue.Add(48, "Plow");
            nameByValue.Add(49, "ReclinedHandToFoot");
            nameByValue.Add(50, "RevolvedHalfMoon");
            nameByValue.Add(51, "RevolvedHeadToKnee");
            nameByValue.Add(52, "RevolvedTriangle");
            nameByValue.Add(53, "RunnersLunge");
            nameByValue.Add(54, "SeatedEasySideBend");
            nameByValue.Add(55, "SeatedEasyTwist");
            nameByValue.Add(56, "SeatedLongLegForwardBend");
            nameByValue.Add(57, "SeatedWideLegForwardBend");
            nameByValue.Add(58, "ShoulderStand");
            nameByValue.Add(59, "SideBoat");
            nameByValue.Add(60, "SidePlank");
            nameByValue.Add(61, "Sphinx");
            nameByValue.Add(62, "SquatOpenArmTwist");
            nameByValue.Add(63, "SquatPalmPress");
            nameByValue.Add(64, "Staff");
            nameByValue.Add(65, "StandingArmsUp");
            nameByValue.Add(66, "StandingForwardBendHalfwayUp");
            nameByValue.Add(67, "StandingForwardBend");
            nameByValue.Add(68, "StandingSideOpener");
            nameByValue.Add(69, "StandingSingleLegForwardBend");
            nameByValue.Add(70, "StandingSplit");
            nameByValue.Add(71, "StandingWideLegForwardBend");
            nameByValue.Add(72, "StandingWideLegForwardBendWithTwist");
            nameByValue.Add(73, "SupineSpinalTwist");
            nameByValue.Add(74, "TableTop");
            nameByValue.Add(75, "ThreadTheNeedle");
            nameByValue.Add(76, "Thunderbolt");
            nameByValue.Add(77, "ThunderboltPoseBothSidesArmStretch");
            nameByValue.Add(78, "Tree");
            nameByValue.Add(79, "Triangle");
            nameByValue.Add(80, "UpDog");
            nameByValue.Add(81, "UpwardFacingPlank");
            nameByValue.Add(82, "WarriorOne");
            nameByValue.Add(83, "WarriorThree");
            nameByValue.Add(84, "WarriorTwo");
            nameByValue.Add(85, "Wheel");
            nameByValue.Add(86, "WideSideLunge");
            nameByValue.Add(87, "DeepBreathingWheelchair");
            nameByValue.Add(88, "DeepBreathingLowWheelchair");
            nameByValue.Add(89, "DeepBreathingMidWheelchair");
            nameByValue.Add(90, "DeepBreathingHighWheelchair");
            nameByValue.Add(91, "PrayerWheelchair");
            nameByValue.Add(92, "OverheadPrayerWheelchair");
            nameByValue.Add(93, "CactusWheelchair");
            nameByValue.Add(94, "BreathingPunchesWheelchair");
            nameByValue.Add(95, "BreathingPunchesExtendedWheelchair");
            nameByValue.Add(96, "BreathingPunchesOverheadWheelchair");
            nameByValue.Add(97, "BreathingPunchesOverheadAndDownWheelchair");
            nameByValue.Add(98, "BreathingPunchesSideWheelchair");
            nameByValue.Add(99, "BreathingPunchesExtendedSideWheelchair");
            nameByValue.Add(100, "BreathingPunchesOverheadSideWheelchair");
            nameByValue.Add(101, "BreathingPunchesOverheadAndDownSideWheelchair");
            nameByValue.Add(102, "LeftHandBackWheelchair");
            nameByValue.Add(103, "TriangleWheelchair");
            nameByValue.Add(104, "ThreadTheNeedleWheelchair");
            nameByValue.Add(105, "NeckFlexionAndExtensionWheelchair");
            nameByValue.Add(106, "NeckLateralFlexionWheelchair");
            nameByValue.Add(107, "SpineFlexionAndExtensionWheelchair");
            nameByValue.Add(108, "SpineRotationWheelchair");
            nameByValue.Add(109, "SpineLateralFlexionWheelchair");
            nameByValue.Add(110, "AlternativeSkiingWheelchair");
            nameByValue.Add(111, "ReachForwardWheelchair");
            nameByValue.Add(112, "WarriorWheelchair");
            nameByValue.Add(113, "ReverseWarriorWheelchair");
            nameByValue.Add(114, "DownwardFacingDogToCobra");
            nameByValue.Add(115, "SeatedCatCow");
            // 65535 is ushort.MaxValue, the largest number the ushort boxes in the reverse table
            // can hold. It sits far outside the dense 0 to 115 run, so new poses belong after 115,
            // not next to this entry's number.
            nameByValue.Add(65535, "Invalid");

            // OrdinalIgnoreCase makes lookups case-blind and independent of culture, so
            // "seatedcatcow" and "SEATEDCATCOW" both find 115. Add uses the same comparer. As a
            // result, a second entry differing from an existing one only by case, such as "cow"
            // beside "Cow", throws ArgumentException when the method runs.
            Dictionary<string, object> valueByName = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            // Each value is cast to ushort before it is boxed, so the stored object is a ushort
            // and not an int. Unboxing a boxed int directly as ushort throws InvalidCastException,
            // so new entries need the same cast. A constant above 65535 inside the cast would not
            // compile.
            valueByName.Add("AllFours", (ushort)(0));
            valueByName.Add("AnkleToKnee", (ushort)(1));
            valueByName.Add("BabyCobra", (ushort)(2));
            valueByName.Add("Boat", (ushort)(3));
            valueByName.Add("BoundAngle", (ushort)(4));
            valueByName.Add("BoundSeatedSingleLegForwardBend", (ushort)(5));
            valueByName.Add("Bow", (ushort)(6));
            valueByName.Add("BowedHalfMoon", (ushort)(7));
            valueByName.Add("Bridge", (ushort)(8));
            valueByName.Add("Cat", (ushort)(9));
            valueByName.Add("Chair", (ushort)(10));
            valueByName.Add("Childs", (ushort)(11));
            valueByName.Add("Corpse", (ushort)(12));
            valueByName.Add("CowFace", (ushort)(13));
            valueByName.Add("Cow", (ushort)(14));
            valueByName.Add("DevotionalWarrior", (ushort)(15));
            valueByName.Add("DolphinPlank", (ushort)(16));
            valueByName.Add("Dolphin", (ushort)(17));
            valueByName.Add("DownDogKneeToNose", (ushort)(18));
            valueByName.Add("DownDogSplit", (ushort)(19));
            valueByName.Add("DownDogSplitOpenHipBentKnee", (ushort)(20));
            valueByName.Add("DownwardFacingDog", (ushort)(21));
            valueByName.Add("Eagle", (ushort)(22));
            valueByName.Add("EasySeated", (ushort)(23));
            valueByName.Add("ExtendedPuppy", (ushort)(24));
            valueByName.Add("ExtendedSideAngle", (ushort)(25));
            valueByName.Add("Fish", (ushort)(26));
            valueByName.Add("FourLimbedStaff", (ushort)(27));
            valueByName.Add("FullSplit", (ushort)(28));
            valueByName.Add("Gate", (ushort)(29));
            valueByName.Add("HalfChairHalfAnkleToKnee", (ushort)(30));
            valueByName.Add("HalfMoon", (ushort)(31));
            valueByName.Add("HeadToKnee", (ushort)(32));
            valueByName.Add("Heron", (ushort)(33));
            valueByName.Add("Heros", (ushort)(34));
            valueByName.Add("HighLunge", (ushort)(35));
            valueByName.Add("KneesChestChin", (ushort)(36));
            valueByName.Add("Lizard", (ushort)(37));
            valueByName.Add("Locust", (ushort)(38));
            valueByName.Add("LowLunge", (ushort)(39));
            valueByName.Add("LowLungeTwist", (ushort)(40));
            valueByName.Add("LowLungeWithKneeDown", (ushort)(41));
            valueByName.Add("Mermaid", (ushort)(42));
            valueByName.Add("Mountain", (ushort)(43));
            valueByName.Add("OneLeggedDownwardFacingPoseOpenHipBentKnee", (ushort)(44));
            valueByName.Add("OneLeggedPigeon", (ushort)(45));
            valueByName.Add("PeacefulWarrior", (ushort)(46));
            valueByName.Add("Plank", (ushort)(47));
            valueByName.Add("Plow", (ushort)(48));
            valueByName.Add("ReclinedHandToFoot", (ushort)(49));
            valueByName.Add("RevolvedHalfMoon", (ushort)(50));
            valueByName.Add("RevolvedHeadToKnee", (ushort)(51));
            valueByName.Add("RevolvedTriangle", (ushort)(52));
            valueByName.Add("RunnersLunge", (ushort)(53));
            valueByName.Add("SeatedEasySideBend", (ushort)(54));
            valueByName.Add("SeatedEasyTwist", (ushort)(55));
            valueByName.Add("SeatedLongLegForwardBend", (ushort)(56));
            valueByName.Add("SeatedWideLegForwardBend", (ushort)(57));
            valueByName.Add("ShoulderStand", (ushort)(58));
            valueByName.Add("SideBoat", (ushort)(59));
            valueByName.Add("SidePlank", (ushort)(60));
            valueByName.Add("Sphinx", (ushort)(61));
            valueByName.Add("SquatOpenArmTwist", (ushort)(62));
            valueByName.Add("SquatPalmPress", (ushort)(63));
            valueByName.Add("Staff", (ushort)(64));
            valueByName.Add("StandingArmsUp", (ushort)(65));
            valueByName.Add("StandingForwardBendHalfwayUp", (ushort)(66));
            valueByName.Add("StandingForwardBend", (ushort)(67));
            valueByName.Add("StandingSideOpener", (ushort)(68));
            valueByName.Add("StandingSingleLegForwardBend", (ushort)(69));
            valueByName.Add("StandingSplit", (ushort)(70));
            valueByName.Add("StandingWideLegForwardBend", (ushort)(71));
            valueByName.Add("StandingWideLegForwardBendWithTwist", (ushort)(72));
            valueByName.Add("SupineSpinalTwist", (ushort)(73));
            valueByName.Add("TableTop", (ushort)(74));
            valueByName.Add("ThreadTheNeedle", (ushort)(75));
            valueByName.Add("Thunderbolt", (ushort)(76));
            valueByName.Add("ThunderboltPoseBothSidesArmStretch", (ushort)(77));
            valueByName.Add("Tree", (ushort)(78));
            valueByName.Add("Triangle", (ushort)(79));
            valueByName.Add("UpDog", (ushort)(80));
            valueByName.Add("UpwardFacingPlank", (ushort)(81));
            valueByName.Add("WarriorOne", (ushort)(82));
            valueByName.Add("WarriorThree", (ushort)(83));
            valueByName.Add("WarriorTwo", (ushort)(84));
            valueByName.Add("Wheel", (ushort)(85));
            valueByName.Add("WideSideLunge", (ushort)(86));
            valueByName.Add("DeepBreathingWheelchair", (ushort)(87));
            valueByName.Add("DeepBreathingLowWheelchair", (ushort)(88));
            valueByName.Add("DeepBreathingMidWheelchair", (ushort)(89));
            valueByName.Add("DeepBreathingHighWheelchair", (ushort)(90));
            valueByName.Add("PrayerWheelchair", (ushort)(91));
            valueByName.Add("OverheadPrayerWheelchair", (ushort)(92));
            valueByName.Add("CactusWheelchair", (ushort)(93));
            valueByName.Add("BreathingPunchesWheelchair", (ushort)(94));
            valueByName.Add("BreathingPunchesExtendedWheelchair", (ushort)(95));
            valueByName.Add("BreathingPunchesOverheadWheelchair", (ushort)(96));
            valueByName.Add("BreathingPunchesOverheadAndDownWheelchair", (ushort)(97));
            valueByName.Add("BreathingPunchesSideWheelchair", (ushort)(98));
            valueByName.Add("BreathingPunchesExtendedSideWheelchair", (ushort)(99));
            valueByName.Add("BreathingPunchesOverheadSideWheelchair", (ushort)(100));
            valueByName.Add("BreathingPunchesOverheadAndDownSideWheelchair", (ushort)(101));
            valueByName.Add("LeftHandBackWheelchair", (ushort)(102));
            valueByName.Add("TriangleWheelchair", (ushort)(103));
            valueByName.Add("ThreadTheNeedleWheelchair", (ushort)(104));
            valueByName.Add("NeckFlexionAndExtensionWheelchair", (ushort)(105));
            valueByName.Add("NeckLateralFlexionWheelchair", (ushort)(106));
            valueByName.Add("SpineFlexionAndExtensionWheelchair", (ushort)(107));
            valueByName.Add("SpineRotationWheelchair", (ushort)(108));
            valueByName.Add("SpineLateralFlexionWheelchair", (ushort)(109));
            valueByName.Add("AlternativeSkiingWheelchair", (ushort)(110));
            valueByName.Add("ReachForwardWheelchair", (ushort)(111));
            valueByName.Add("WarriorWheelchair", (ushort)(112));
            valueByName.Add("ReverseWarriorWheelchair", (ushort)(113));
            valueByName.Add("DownwardFacingDogToCobra", (ushort)(114));
            valueByName.Add("SeatedCatCow", (ushort)(115));
            // The two tables give a round trip. "Invalid" maps to 65535 here and 65535 maps back
            // to "Invalid" above. Likewise "BoundAngle" gives 4 and 4 gives "BoundAngle", and
            // every name here has the same number it has in nameByValue.
            valueByName.Add("Invalid", (ushort)(65535));

            // Passes false together with the hand-built number-to-name dictionary. The discard
            // lambda ignores its argument and returns null for every input, including valid names,
            // so this parser never produces a value for this type.
            return new ProfileTypeInfo(
                false,
                nameByValue,
                valueByName,
                _ => null
            );
        }

        /// <summary>
        /// Builds the power-phase table with byte values 0 to 3 and Invalid at 255, which is
        /// byte.MaxValue. Only the name-to-value side is written here. The number-to-name side and
        /// the parser both come from the PowerPhaseType enum, so a name added only to this
        /// dictionary will not be recognised by the parser.
        /// </summary>
        private static ProfileTypeInfo CreatePowerPhaseTypeInfo()
        {
            // The comparer ignores case here too: "powerphasecenter" finds 3, and
            // "PowerPhaseCenter" in any other casing would clash at Add and throw.
            Dictionary<string, object> valueByName = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            valueByName.Add("PowerPhaseStartAngle", (byte)(0));
            valueByName.Add("PowerPhaseEndAngle", (byte)(1));
            valueByName.Add("PowerPhaseArcLength", (byte)(2));
            valueByName.Add("PowerPhaseCenter", (byte)(3));
            // The cast keeps the boxed type as byte, matching the other entries. A constant above
            // 255 inside (byte) is a compile error, so 255 is the highest number this table can
            // use.
            valueByName.Add("Invalid", (byte)(255));

            // Enum.TryParse with ignoreCase true accepts a member name in any casing. It also
            // accepts numeric text, so "9" succeeds and gives (PowerPhaseType)9 whether or not a
            // member has that value. Text that is neither a name nor a number makes TryParse
            // return false, and the lambda then returns null. The (object) cast boxes the enum and
            // gives both branches of the conditional the common type object.
            return new ProfileTypeInfo(
                true,
                ProfileTypeInfo.GetEnumNames<PowerPhaseType>(),
                valueByName,
                value => Enum.TryParse(value, ignoreCase: true, out PowerPhaseType result) ? (object)result : null
            );
        }

        /// <summary>
        /// Builds the primary-benefit table with byte values 0 through 7, where 8 is the next free
        /// number. Unlike the other tables here, it has no "Invalid" entry, so looking up "Invalid"
        /// in this dictionary finds nothing, and no number is reserved at 255.
        /// </summary>
        private static ProfileTypeInfo CreatePrimaryBenefitInfo()
        {
            // Because lookups ignore case, "z5_vo2max" finds 5 and "Z5_VO2MAX" does too. The
            // underscores are part of each name and must be supplied exactly.
            Dictionary<string, object> valueByName = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            valueByName.Add("Z0_None", (byte)(0));
            valueByName.Add("Z1_Recovery", (byte)(1));
            valueByName.Add("Z2_Base", (byte)(2));
            valueByName.Add("Z3_Tempo", (byte)(3));
            valueByName.Add("Z4_Threshold", (byte)(4));
            valueByName.Add("Z5_Vo2Max", (byte)(5));
            valueByName.Add("Z6_Anaerobic", (byte)(6));
            valueByName.Add("Z7_Sprint", (byte)(7));

            // This uses the same parsing scheme as power phase, but with PrimaryBenefit.
            // "z3_tempo" parses only if PrimaryBenefit declares a member of that name. Numeric
            // text such as "3" parses to (PrimaryBenefit)3 regardless, and anything else yields
            // null.
            return new ProfileTypeInfo(
                true,
                ProfileTypeInfo.GetEnumNames<PrimaryBenefit>(),
                valueByName,
                value => Enum.TryParse(value, ignoreCase: true, out PrimaryBenefit result) ? (object)result : null
            );
        }

        /// <summary>
        /// Builds the projectile-type table: byte values 0 through 5 for the named kinds, and 255
        /// for Invalid. Any new kind takes a number from 6 upward, staying below 255 so it neither
        /// collides with Invalid nor overflows the byte cast.
        /// </summary>
        private static ProfileTypeInfo CreateProjectileTypeInfo()
        {
            // The comparer ignores case, so "shotshell" and "SHOTSHELL" both find 3. A repeated
            // name in any casing throws ArgumentException at Add.
            Dictionary<string, object> valueByName = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            valueByName.Add("Arrow", (byte)(0));
            valueByName.Add("RifleCartridge", (byte)(1));
            valueByName.Add("PistolCartridge", (byte)(2));
            valueByName.Add("Shotshell", (byte)(3));
            valueByName.Add("AirRiflePellet", (byte)(4));
            valueByName.Add("Other", (byte)(5));
            // Invalid takes byte.MaxValue, the same reserved top value the power-phase table uses.
            // It is looked up like any other name: "invalid" finds 255.
            valueByName.Add("Invalid", (byte)(255));

            // Numbers map back to names through ProjectileType, and text is parsed against that
            // enum. For example, "airriflepellet" parses only if ProjectileType has that member,
            // and "4" parses to (ProjectileType)4 in any case. Unmatched text returns null.
            return new ProfileTypeInfo(
                true,
                ProfileTypeInfo.GetEnumNames<ProjectileType>(),
                valueByName,
                value => Enum.TryParse(value, ignoreCase: true, out ProjectileType result) ? (object)result : null
            );
        }

        /// <summary>
        /// Fills both directions of the pull-up table in the same way as poses: 0 through 45 in
        /// order, plus Invalid at 65535. A new exercise takes 46 and must be added to both
        /// dictionaries with identical spelling, since nothing here checks that the two sides
        /// agree.
        /// </summary>
        private static ProfileTypeInfo CreatePullUpExerciseNameInfo()
        {
            // Lookups are by exact int, so 38 gives "PullUp", 39 gives "ChinUp" and 46 finds
            // nothing. A number added twice makes Add throw, and the method never completes.
            Dictionary<int, string> nameByValue = new Dictionary<int, string>();
            nameByValue.Add(0, "BandedPullUps");
            // The leading underscore is part of the stored name. A name lookup therefore has to
            // include it: "_30degreelatpulldown" finds 1, while "30DegreeLatPulldown" finds
            // nothing.
            nameByValue.Add(1, "_30DegreeLatPulldown");
            nameByValue.Add(2, "BandAssistedChinUp");
            nameByValue.Add(3, "CloseGripChinUp");
            nameByValue.Add(4, "WeightedCloseGripChinUp");
            nameByValue.Add(5, "CloseGripLatPulldown");
            nameByValue.Add(6, "CrossoverChinUp");
            nameByValue.Add(7, "WeightedCrossoverChinUp");
            nameByValue.Add(8, "EzBarPullover");
            nameByValue.Add(9, "HangingHurdle");
            nameByValue.Add(10, "WeightedHangingHurdle");
            nameByValue.Add(11, "KneelingLatPulldown");
            nameByValue.Add(12, "KneelingUnderhandGripLatPulldown");
            nameByValue.Add(13, "LatPulldown");
            nameByValue.Add(14, "MixedGripChinUp");
            nameByValue.Add(15, "WeightedMixedGripChinUp");
            nameByValue.Add(16, "MixedGripPullUp");
            nameByValue.Add(17, "WeightedMixedGripPullUp");
            nameByValue.Add(18, "ReverseGripPulldown");
            nameByValue.Add(19, "StandingCablePullover");
            nameByValue.Add(20, "StraightArmPulldown");
            nameByValue.Add(21, "SwissBallEzBarPullover");
            nameByValue.Add(22, "TowelPullUp");
            nameByValue.Add(23, "WeightedTowelPullUp");
            nameByValue.Add(24, "WeightedPullUp");
            nameByValue.Add(25, "WideGripLatPulldown");
            nameByValue.Add(26, "WideGripPullUp");
            nameByValue.Add(27, "WeightedWideGripPullUp");
            nameByValue.Add(28, "BurpeePullUp");
            nameByValue.Add(29, "WeightedBurpeePullUp");
            nameByValue.Add(30, "JumpingPullUps");
            nameByValue.Add(31, "WeightedJumpingPullUps");
            nameByValue.Add(32, "KippingPullUp");
            nameByValue.Add(33, "WeightedKippingPullUp");
            nameByValue.Add(34, "LPullUp");
            nameByValue.Add(35, "WeightedLPullUp");
            nameByValue.Add(36, "SuspendedChinUp");
            nameByValue.Add(37, "WeightedSuspendedChinUp");
            nameByValue.Add(38, "PullUp");
            nameByValue.Add(39, "ChinUp");
            nameByValue.Add(40, "NeutralGripChinUp");
            nameByValue.Add(41, "WeightedChinUp");
            nameByValue.Add(42, "BandAssistedPullUp");
            nameByValue.Add(43, "NeutralGripPullUp");
            nameByValue.Add(44, "WeightedNeutralGripChinUp");
            nameByValue.Add(45, "WeightedNeutralGripPullUp");
            // Invalid uses ushort.MaxValue, the same reserved top value as the pose table, well
            // apart from the dense 0 to 45 run.
            nameByValue.Add(65535, "Invalid");

            // Because the comparer ignores case, names that differ only by capitalisation count as
            // one key. "PullUp" and "Pullup" would clash and throw at Add, while "pullup" as a
            // lookup finds 38.
            Dictionary<string, object> valueByName = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            // The ushort cast matches the pose table, so code reading either exercise table can
            // unbox values the same way. An uncast int here would box as int instead.
            valueByName.Add("BandedPullUps", (ushort)(0));
            valueByName.Add("_30DegreeLatPulldown", (ushort)(1));
            valueByName.Add("BandAssistedChinUp", (ushort)(2));
            valueByName.Add("CloseGripChinUp", (ushort)(3));
            valueByName.Add("WeightedCloseGripChinUp", (ushort)(4));
            valueByName.Add("CloseGripLatPulldown", (ushort)(5));
            valueByName.Add("CrossoverChinUp", (ushort)(6));
            valueByName.Add("WeightedCrossoverChinUp", (ushort)(7));
            valueByName.Add("EzBarPullover", (ushort)(8));
            valueByName.Add("HangingHurdle", (ushort)(9));
            valueByName.Add("WeightedHangingHurdle", (ushort)(10));
            valueByName.Add("KneelingLatPulldown", (ushort)(11));
            valueByName.Add("KneelingUnderhandGripLatPulldown", (ushort)(12));
            valueByName.Add("LatPulldown", (ushort)(13));
            valueByName.Add("MixedGripChinUp", (ushort)(14));
            valueByName.Add("WeightedMixedGripChinUp", (ushort)(15));
            valueByName.Add("MixedGripPullUp", (ushort)(16));
            valueByName.Add("WeightedMixedGripPullUp", (ushort)(17));
            valueByName.Add("ReverseGripPulldown", (ushort)(18));
            valueByName.Add("StandingCablePullover", (ushort)(19));
            valueByName.Add("StraightArmPulldown", (ushort)(20));
            valueByName.Add("SwissBallEzBarPullover", (ushort)(21));
            valueByName.Add("TowelPullUp", (ushort)(22));
            valueByName.Add("WeightedTowelPullUp", (ushort)(23));
            valueByName.Add("WeightedPullUp", (ushort)(24));
            valueByName.Add("WideGripLatPulldown", (ushort)(25));
            valueByName.Add("WideGripPullUp", (ushort)(26));
            valueByName.Add("WeightedWideGripPullUp", (ushort)(27));
            valueByName.Add("BurpeePullUp", (ushort)(28));
            valueByName.Add("WeightedBurpeePullUp", (ushort)(29));
            valueByName.Add("JumpingPullUps", (ushort)(30));
            valueByName.Add("WeightedJumpingPullUps", (ushort)(31));
            valueByName.Add("KippingPullUp", (ushort)(32));
            valueByName.Add("WeightedKippingPullUp", (ushort)(33));
            valueByName.Add("LPullUp", (ushort)(34));
            valueByName.Add("WeightedLPullUp", (ushort)(35));
            valueByName.Add("SuspendedChinUp", (ushort)(36));
            valueByName.Add("WeightedSuspendedChinUp", (ushort)(37));
            valueByName.Add("PullUp", (ushort)(38));
            valueByName.Add("ChinUp", (ushort)(39));
            valueByName.Add("NeutralGripChinUp", (ushort)(40));
            valueByName.Add("WeightedChinUp", (ushort)(41));
            valueByName.Add("BandAssistedPullUp", (ushort)(42));
            valueByName.Add("NeutralGripPullUp", (ushort)(43));
            valueByName.Add("WeightedNeutralGripChinUp", (ushort)(44));
            valueByName.Add("WeightedNeutralGripPullUp", (ushort)(45));
            // As in the pose table, every name here pairs with the number nameByValue gives it.
            // For example, "WeightedNeutralGripPullUp" gives 45 and 45 gives it back. This
            // includes "Invalid" and 65535.
            valueByName.Add("Invalid", (ushort)(65535));

            // Passes false, the hand-built number-to-name dictionary and a parser that returns
            // null for all text. Name-to-number conversion for this type is available only through
            // valueByName.
            return new ProfileTypeInfo(
                false,
                nameByValue,
                valueByName,
                _ => null
            );
        }
    }
}
