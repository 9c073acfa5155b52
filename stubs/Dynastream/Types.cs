// Stands in for the Garmin FIT SDK (Dynastream.Fit): the FIT profile types the program names.
// Generated from the FIT profile facts in shared/fit-profile/types.tsv (profile 21.205.0);
// "Invalid" is the invalid value of the type's base type.
#pragma warning disable CS1591

namespace Dynastream.Fit
{
    public enum Activity : byte
    {
        Manual = 0,
        AutoMultiSport = 1,
        Invalid = 255,
    }

    public enum ActivityClass : byte
    {
        Level = 127,
        LevelMax = 100,
        Athlete = 128,
        Invalid = 255,
    }

    public enum ActivityLevel : byte
    {
        Low = 0,
        Medium = 1,
        High = 2,
        Invalid = 255,
    }

    public enum ActivitySubtype : byte
    {
        Generic = 0,
        Treadmill = 1,
        Street = 2,
        Trail = 3,
        Track = 4,
        Spin = 5,
        IndoorCycling = 6,
        Road = 7,
        Mountain = 8,
        Downhill = 9,
        Recumbent = 10,
        Cyclocross = 11,
        HandCycling = 12,
        TrackCycling = 13,
        IndoorRowing = 14,
        Elliptical = 15,
        StairClimbing = 16,
        LapSwimming = 17,
        OpenWater = 18,
        All = 254,
        Invalid = 255,
    }

    public enum ActivityType : byte
    {
        Generic = 0,
        Running = 1,
        Cycling = 2,
        Transition = 3,
        FitnessEquipment = 4,
        Swimming = 5,
        Walking = 6,
        Sedentary = 8,
        All = 254,
        Invalid = 255,
    }

    public enum AnalogWatchfaceLayout : byte
    {
        Minimal = 0,
        Traditional = 1,
        Modern = 2,
        Invalid = 255,
    }

    public enum AntNetwork : byte
    {
        Public = 0,
        Antplus = 1,
        Antfs = 2,
        Private = 3,
        Invalid = 255,
    }

    public enum AttitudeStage : byte
    {
        Failed = 0,
        Aligning = 1,
        Degraded = 2,
        Valid = 3,
        Invalid = 255,
    }

    public enum AutoSyncFrequency : byte
    {
        Never = 0,
        Occasionally = 1,
        Frequent = 2,
        OnceADay = 3,
        Remote = 4,
        Invalid = 255,
    }

    public enum AutolapTrigger : byte
    {
        Time = 0,
        Distance = 1,
        PositionStart = 2,
        PositionLap = 3,
        PositionWaypoint = 4,
        PositionMarked = 5,
        Off = 6,
        AutoSelect = 13,
        Invalid = 255,
    }

    public enum Autoscroll : byte
    {
        None = 0,
        Slow = 1,
        Medium = 2,
        Fast = 3,
        Invalid = 255,
    }

    public enum BacklightMode : byte
    {
        Off = 0,
        Manual = 1,
        KeyAndMessages = 2,
        AutoBrightness = 3,
        SmartNotifications = 4,
        KeyAndMessagesNight = 5,
        KeyAndMessagesAndSmartNotifications = 6,
        Invalid = 255,
    }

    public static class BenchPressExerciseName
    {
        public const ushort AlternatingDumbbellChestPressOnSwissBall = 0;
        public const ushort BarbellBenchPress = 1;
        public const ushort BarbellBoardBenchPress = 2;
        public const ushort BarbellFloorPress = 3;
        public const ushort CloseGripBarbellBenchPress = 4;
        public const ushort DeclineDumbbellBenchPress = 5;
        public const ushort DumbbellBenchPress = 6;
        public const ushort DumbbellFloorPress = 7;
        public const ushort InclineBarbellBenchPress = 8;
        public const ushort InclineDumbbellBenchPress = 9;
        public const ushort InclineSmithMachineBenchPress = 10;
        public const ushort IsometricBarbellBenchPress = 11;
        public const ushort KettlebellChestPress = 12;
        public const ushort NeutralGripDumbbellBenchPress = 13;
        public const ushort NeutralGripDumbbellInclineBenchPress = 14;
        public const ushort OneArmFloorPress = 15;
        public const ushort WeightedOneArmFloorPress = 16;
        public const ushort PartialLockout = 17;
        public const ushort ReverseGripBarbellBenchPress = 18;
        public const ushort ReverseGripInclineBenchPress = 19;
        public const ushort SingleArmCableChestPress = 20;
        public const ushort SingleArmDumbbellBenchPress = 21;
        public const ushort SmithMachineBenchPress = 22;
        public const ushort SwissBallDumbbellChestPress = 23;
        public const ushort TripleStopBarbellBenchPress = 24;
        public const ushort WideGripBarbellBenchPress = 25;
        public const ushort AlternatingDumbbellChestPress = 26;
        public const ushort Invalid = 65535;
    }

    public static class BikeExerciseName
    {
        public const ushort Bike = 0;
        public const ushort Ride = 1;
        public const ushort Sprint = 2;
        public const ushort Invalid = 65535;
    }

    public static class BikeLightBeamAngleMode
    {
        public const byte Manual = 0;
        public const byte Auto = 1;
        public const byte Invalid = 255;
    }

    public enum BikeLightNetworkConfigType : byte
    {
        Auto = 0,
        Individual = 4,
        HighVisibility = 5,
        Trail = 6,
        Invalid = 255,
    }

    public static class BikeOutdoorExerciseName
    {
        public const ushort Bike = 0;
        public const ushort Invalid = 65535;
    }

    public static class BleDeviceType
    {
        public const byte ConnectedGps = 0;
        public const byte HeartRate = 1;
        public const byte BikePower = 2;
        public const byte BikeSpeedCadence = 3;
        public const byte BikeSpeed = 4;
        public const byte BikeCadence = 5;
        public const byte Footpod = 6;
        public const byte BikeTrainer = 7;
        public const byte Invalid = 255;
    }

    public enum BodyLocation : byte
    {
        LeftLeg = 0,
        LeftCalf = 1,
        LeftShin = 2,
        LeftHamstring = 3,
        LeftQuad = 4,
        LeftGlute = 5,
        RightLeg = 6,
        RightCalf = 7,
        RightShin = 8,
        RightHamstring = 9,
        RightQuad = 10,
        RightGlute = 11,
        TorsoBack = 12,
        LeftLowerBack = 13,
        LeftUpperBack = 14,
        RightLowerBack = 15,
        RightUpperBack = 16,
        TorsoFront = 17,
        LeftAbdomen = 18,
        LeftChest = 19,
        RightAbdomen = 20,
        RightChest = 21,
        LeftArm = 22,
        LeftShoulder = 23,
        LeftBicep = 24,
        LeftTricep = 25,
        LeftBrachioradialis = 26,
        LeftForearmExtensors = 27,
        RightArm = 28,
        RightShoulder = 29,
        RightBicep = 30,
        RightTricep = 31,
        RightBrachioradialis = 32,
        RightForearmExtensors = 33,
        Neck = 34,
        Throat = 35,
        WaistMidBack = 36,
        WaistFront = 37,
        WaistLeft = 38,
        WaistRight = 39,
        Invalid = 255,
    }

    public enum Bool : byte
    {
        False = 0,
        True = 1,
        Invalid = 255,
    }

    public enum BpStatus : byte
    {
        NoError = 0,
        ErrorIncompleteData = 1,
        ErrorNoMeasurement = 2,
        ErrorDataOutOfRange = 3,
        ErrorIrregularHeartRate = 4,
        Invalid = 255,
    }

    public static class CalfRaiseExerciseName
    {
        public const ushort _3WayCalfRaise = 0;
        public const ushort _3WayWeightedCalfRaise = 1;
        public const ushort _3WaySingleLegCalfRaise = 2;
        public const ushort _3WayWeightedSingleLegCalfRaise = 3;
        public const ushort DonkeyCalfRaise = 4;
        public const ushort WeightedDonkeyCalfRaise = 5;
        public const ushort SeatedCalfRaise = 6;
        public const ushort WeightedSeatedCalfRaise = 7;
        public const ushort SeatedDumbbellToeRaise = 8;
        public const ushort SingleLegBentKneeCalfRaise = 9;
        public const ushort WeightedSingleLegBentKneeCalfRaise = 10;
        public const ushort SingleLegDeclinePushUp = 11;
        public const ushort SingleLegDonkeyCalfRaise = 12;
        public const ushort WeightedSingleLegDonkeyCalfRaise = 13;
        public const ushort SingleLegHipRaiseWithKneeHold = 14;
        public const ushort SingleLegStandingCalfRaise = 15;
        public const ushort SingleLegStandingDumbbellCalfRaise = 16;
        public const ushort StandingBarbellCalfRaise = 17;
        public const ushort StandingCalfRaise = 18;
        public const ushort WeightedStandingCalfRaise = 19;
        public const ushort StandingDumbbellCalfRaise = 20;
        public const ushort Invalid = 65535;
    }

    public enum CameraEventType : byte
    {
        VideoStart = 0,
        VideoSplit = 1,
        VideoEnd = 2,
        PhotoTaken = 3,
        VideoSecondStreamStart = 4,
        VideoSecondStreamSplit = 5,
        VideoSecondStreamEnd = 6,
        VideoSplitStart = 7,
        VideoSecondStreamSplitStart = 8,
        VideoPause = 11,
        VideoSecondStreamPause = 12,
        VideoResume = 13,
        VideoSecondStreamResume = 14,
        Invalid = 255,
    }

    public enum CameraOrientationType : byte
    {
        CameraOrientation0 = 0,
        CameraOrientation90 = 1,
        CameraOrientation180 = 2,
        CameraOrientation270 = 3,
        Invalid = 255,
    }

    public static class CardioExerciseName
    {
        public const ushort BobAndWeaveCircle = 0;
        public const ushort WeightedBobAndWeaveCircle = 1;
        public const ushort CardioCoreCrawl = 2;
        public const ushort WeightedCardioCoreCrawl = 3;
        public const ushort DoubleUnder = 4;
        public const ushort WeightedDoubleUnder = 5;
        public const ushort JumpRope = 6;
        public const ushort WeightedJumpRope = 7;
        public const ushort JumpRopeCrossover = 8;
        public const ushort WeightedJumpRopeCrossover = 9;
        public const ushort JumpRopeJog = 10;
        public const ushort WeightedJumpRopeJog = 11;
        public const ushort JumpingJacks = 12;
        public const ushort WeightedJumpingJacks = 13;
        public const ushort SkiMoguls = 14;
        public const ushort WeightedSkiMoguls = 15;
        public const ushort SplitJacks = 16;
        public const ushort WeightedSplitJacks = 17;
        public const ushort SquatJacks = 18;
        public const ushort WeightedSquatJacks = 19;
        public const ushort TripleUnder = 20;
        public const ushort WeightedTripleUnder = 21;
        public const ushort Elliptical = 22;
        public const ushort Spinning = 23;
        public const ushort PolePaddleForwardWheelchair = 24;
        public const ushort PolePaddleBackwardWheelchair = 25;
        public const ushort PoleHandcycleForwardWheelchair = 26;
        public const ushort PoleHandcycleBackwardWheelchair = 27;
        public const ushort PoleRainbowWheelchair = 28;
        public const ushort DoublePunchForwardWheelchair = 29;
        public const ushort DoublePunchDownWheelchair = 30;
        public const ushort DoublePunchSidewaysWheelchair = 31;
        public const ushort DoublePunchUpWheelchair = 32;
        public const ushort SitSkiWheelchair = 33;
        public const ushort SittingJacksWheelchair = 34;
        public const ushort PunchForwardWheelchair = 35;
        public const ushort PunchDownWheelchair = 36;
        public const ushort PunchSidewaysWheelchair = 37;
        public const ushort PunchUpWheelchair = 38;
        public const ushort PunchBagWheelchair = 39;
        public const ushort PoleDdFfUuWheelchair = 40;
        public const ushort ButterflyArmsWheelchair = 41;
        public const ushort Punch = 42;
        public const ushort Invalid = 65535;
    }

    public static class CarryExerciseName
    {
        public const ushort BarHolds = 0;
        public const ushort FarmersWalk = 1;
        public const ushort FarmersWalkOnToes = 2;
        public const ushort HexDumbbellHold = 3;
        public const ushort OverheadCarry = 4;
        public const ushort DumbbellWaiterCarry = 5;
        public const ushort FarmersCarryWalkLunge = 6;
        public const ushort FarmersCarry = 7;
        public const ushort FarmersCarryOnToes = 8;
        public const ushort Invalid = 65535;
    }

    public enum CcrSetpointSwitchMode : byte
    {
        Manual = 0,
        Automatic = 1,
        Invalid = 255,
    }

    public static class Checksum
    {
        public const byte Clear = 0;
        public const byte Ok = 1;
        public const byte Invalid = 255;
    }

    public static class ChopExerciseName
    {
        public const ushort CablePullThrough = 0;
        public const ushort CableRotationalLift = 1;
        public const ushort CableWoodchop = 2;
        public const ushort CrossChopToKnee = 3;
        public const ushort WeightedCrossChopToKnee = 4;
        public const ushort DumbbellChop = 5;
        public const ushort HalfKneelingRotation = 6;
        public const ushort WeightedHalfKneelingRotation = 7;
        public const ushort HalfKneelingRotationalChop = 8;
        public const ushort HalfKneelingRotationalReverseChop = 9;
        public const ushort HalfKneelingStabilityChop = 10;
        public const ushort HalfKneelingStabilityReverseChop = 11;
        public const ushort KneelingRotationalChop = 12;
        public const ushort KneelingRotationalReverseChop = 13;
        public const ushort KneelingStabilityChop = 14;
        public const ushort KneelingWoodchopper = 15;
        public const ushort MedicineBallWoodChops = 16;
        public const ushort PowerSquatChops = 17;
        public const ushort WeightedPowerSquatChops = 18;
        public const ushort StandingRotationalChop = 19;
        public const ushort StandingSplitRotationalChop = 20;
        public const ushort StandingSplitRotationalReverseChop = 21;
        public const ushort StandingStabilityReverseChop = 22;
        public const ushort Invalid = 65535;
    }

    public enum ClimbProEvent : byte
    {
        Approach = 0,
        Start = 1,
        Complete = 2,
        Invalid = 255,
    }

    public enum CoursePoint : byte
    {
        Generic = 0,
        Summit = 1,
        Valley = 2,
        Water = 3,
        Food = 4,
        Danger = 5,
        Left = 6,
        Right = 7,
        Straight = 8,
        FirstAid = 9,
        FourthCategory = 10,
        ThirdCategory = 11,
        SecondCategory = 12,
        FirstCategory = 13,
        HorsCategory = 14,
        Sprint = 15,
        LeftFork = 16,
        RightFork = 17,
        MiddleFork = 18,
        SlightLeft = 19,
        SharpLeft = 20,
        SlightRight = 21,
        SharpRight = 22,
        UTurn = 23,
        SegmentStart = 24,
        SegmentEnd = 25,
        Campsite = 27,
        AidStation = 28,
        RestArea = 29,
        GeneralDistance = 30,
        Service = 31,
        EnergyGel = 32,
        SportsDrink = 33,
        MileMarker = 34,
        Checkpoint = 35,
        Shelter = 36,
        MeetingSpot = 37,
        Overlook = 38,
        Toilet = 39,
        Shower = 40,
        Gear = 41,
        SharpCurve = 42,
        SteepIncline = 43,
        Tunnel = 44,
        Bridge = 45,
        Obstacle = 46,
        Crossing = 47,
        Store = 48,
        Transition = 49,
        Navaid = 50,
        Transport = 51,
        Alert = 52,
        Info = 53,
        Invalid = 255,
    }

    public static class CurlExerciseName
    {
        public const ushort AlternatingDumbbellBicepsCurl = 0;
        public const ushort AlternatingDumbbellBicepsCurlOnSwissBall = 1;
        public const ushort AlternatingInclineDumbbellBicepsCurl = 2;
        public const ushort BarbellBicepsCurl = 3;
        public const ushort BarbellReverseWristCurl = 4;
        public const ushort BarbellWristCurl = 5;
        public const ushort BehindTheBackBarbellReverseWristCurl = 6;
        public const ushort BehindTheBackOneArmCableCurl = 7;
        public const ushort CableBicepsCurl = 8;
        public const ushort CableHammerCurl = 9;
        public const ushort CheatingBarbellBicepsCurl = 10;
        public const ushort CloseGripEzBarBicepsCurl = 11;
        public const ushort CrossBodyDumbbellHammerCurl = 12;
        public const ushort DeadHangBicepsCurl = 13;
        public const ushort DeclineHammerCurl = 14;
        public const ushort DumbbellBicepsCurlWithStaticHold = 15;
        public const ushort DumbbellHammerCurl = 16;
        public const ushort DumbbellReverseWristCurl = 17;
        public const ushort DumbbellWristCurl = 18;
        public const ushort EzBarPreacherCurl = 19;
        public const ushort ForwardBendBicepsCurl = 20;
        public const ushort HammerCurlToPress = 21;
        public const ushort InclineDumbbellBicepsCurl = 22;
        public const ushort InclineOffsetThumbDumbbellCurl = 23;
        public const ushort KettlebellBicepsCurl = 24;
        public const ushort LyingConcentrationCableCurl = 25;
        public const ushort OneArmPreacherCurl = 26;
        public const ushort PlatePinchCurl = 27;
        public const ushort PreacherCurlWithCable = 28;
        public const ushort ReverseEzBarCurl = 29;
        public const ushort ReverseGripWristCurl = 30;
        public const ushort ReverseGripBarbellBicepsCurl = 31;
        public const ushort SeatedAlternatingDumbbellBicepsCurl = 32;
        public const ushort SeatedDumbbellBicepsCurl = 33;
        public const ushort SeatedReverseDumbbellCurl = 34;
        public const ushort SplitStanceOffsetPinkyDumbbellCurl = 35;
        public const ushort StandingAlternatingDumbbellCurls = 36;
        public const ushort StandingDumbbellBicepsCurl = 37;
        public const ushort StandingEzBarBicepsCurl = 38;
        public const ushort StaticCurl = 39;
        public const ushort SwissBallDumbbellOverheadTricepsExtension = 40;
        public const ushort SwissBallEzBarPreacherCurl = 41;
        public const ushort TwistingStandingDumbbellBicepsCurl = 42;
        public const ushort WideGripEzBarBicepsCurl = 43;
        public const ushort OneArmConcentrationCurl = 44;
        public const ushort StandingZottmanBicepsCurl = 45;
        public const ushort DumbbellBicepsCurl = 46;
        public const ushort DragCurlWheelchair = 47;
        public const ushort DumbbellBicepsCurlWheelchair = 48;
        public const ushort BottleCurl = 49;
        public const ushort SeatedBottleCurl = 50;
        public const ushort Invalid = 65535;
    }

    public enum DateMode : byte
    {
        DayMonth = 0,
        MonthDay = 1,
        Invalid = 255,
    }

    public enum DayOfWeek : byte
    {
        Sunday = 0,
        Monday = 1,
        Tuesday = 2,
        Wednesday = 3,
        Thursday = 4,
        Friday = 5,
        Saturday = 6,
        Invalid = 255,
    }

    public static class DeadliftExerciseName
    {
        public const ushort BarbellDeadlift = 0;
        public const ushort BarbellStraightLegDeadlift = 1;
        public const ushort DumbbellDeadlift = 2;
        public const ushort DumbbellSingleLegDeadliftToRow = 3;
        public const ushort DumbbellStraightLegDeadlift = 4;
        public const ushort KettlebellFloorToShelf = 5;
        public const ushort OneArmOneLegDeadlift = 6;
        public const ushort RackPull = 7;
        public const ushort RotationalDumbbellStraightLegDeadlift = 8;
        public const ushort SingleArmDeadlift = 9;
        public const ushort SingleLegBarbellDeadlift = 10;
        public const ushort SingleLegBarbellStraightLegDeadlift = 11;
        public const ushort SingleLegDeadliftWithBarbell = 12;
        public const ushort SingleLegRdlCircuit = 13;
        public const ushort SingleLegRomanianDeadliftWithDumbbell = 14;
        public const ushort SumoDeadlift = 15;
        public const ushort SumoDeadliftHighPull = 16;
        public const ushort TrapBarDeadlift = 17;
        public const ushort WideGripBarbellDeadlift = 18;
        public const ushort KettlebellDeadlift = 20;
        public const ushort KettlebellSumoDeadlift = 21;
        public const ushort RomanianDeadlift = 23;
        public const ushort SingleLegRomanianDeadliftCircuit = 24;
        public const ushort StraightLegDeadlift = 25;
        public const ushort Invalid = 65535;
    }

    public static class DeviceIndex
    {
        public const byte Creator = 0;
        public const byte Invalid = 255;
    }

    public enum DigitalWatchfaceLayout : byte
    {
        Traditional = 0,
        Modern = 1,
        Bold = 2,
        Invalid = 255,
    }

    public enum DisplayHeart : byte
    {
        Bpm = 0,
        Max = 1,
        Reserve = 2,
        Invalid = 255,
    }

    public enum DisplayMeasure : byte
    {
        Metric = 0,
        Statute = 1,
        Nautical = 2,
        Invalid = 255,
    }

    public enum DisplayOrientation : byte
    {
        Auto = 0,
        Portrait = 1,
        Landscape = 2,
        PortraitFlipped = 3,
        LandscapeFlipped = 4,
        Invalid = 255,
    }

    public enum DisplayPosition : byte
    {
        Degree = 0,
        DegreeMinute = 1,
        DegreeMinuteSecond = 2,
        AustrianGrid = 3,
        BritishGrid = 4,
        DutchGrid = 5,
        HungarianGrid = 6,
        FinnishGrid = 7,
        GermanGrid = 8,
        IcelandicGrid = 9,
        IndonesianEquatorial = 10,
        IndonesianIrian = 11,
        IndonesianSouthern = 12,
        IndiaZone0 = 13,
        IndiaZoneIA = 14,
        IndiaZoneIB = 15,
        IndiaZoneIIA = 16,
        IndiaZoneIIB = 17,
        IndiaZoneIIIA = 18,
        IndiaZoneIIIB = 19,
        IndiaZoneIVA = 20,
        IndiaZoneIVB = 21,
        IrishTransverse = 22,
        IrishGrid = 23,
        Loran = 24,
        MaidenheadGrid = 25,
        MgrsGrid = 26,
        NewZealandGrid = 27,
        NewZealandTransverse = 28,
        QatarGrid = 29,
        ModifiedSwedishGrid = 30,
        SwedishGrid = 31,
        SouthAfricanGrid = 32,
        SwissGrid = 33,
        TaiwanGrid = 34,
        UnitedStatesGrid = 35,
        UtmUpsGrid = 36,
        WestMalayan = 37,
        BorneoRso = 38,
        EstonianGrid = 39,
        LatvianGrid = 40,
        SwedishRef99Grid = 41,
        Invalid = 255,
    }

    public enum DisplayPower : byte
    {
        Watts = 0,
        PercentFtp = 1,
        Invalid = 255,
    }

    public enum DiveAlarmType : byte
    {
        Depth = 0,
        Time = 1,
        Speed = 2,
        Invalid = 255,
    }

    public enum DiveAlert : byte
    {
        NdlReached = 0,
        GasSwitchPrompted = 1,
        NearSurface = 2,
        ApproachingNdl = 3,
        Po2Warn = 4,
        Po2CritHigh = 5,
        Po2CritLow = 6,
        TimeAlert = 7,
        DepthAlert = 8,
        DecoCeilingBroken = 9,
        DecoComplete = 10,
        SafetyStopBroken = 11,
        SafetyStopComplete = 12,
        CnsWarning = 13,
        CnsCritical = 14,
        OtuWarning = 15,
        OtuCritical = 16,
        AscentCritical = 17,
        AlertDismissedByKey = 18,
        AlertDismissedByTimeout = 19,
        BatteryLow = 20,
        BatteryCritical = 21,
        SafetyStopStarted = 22,
        ApproachingFirstDecoStop = 23,
        SetpointSwitchAutoLow = 24,
        SetpointSwitchAutoHigh = 25,
        SetpointSwitchManualLow = 26,
        SetpointSwitchManualHigh = 27,
        AutoSetpointSwitchIgnored = 28,
        SwitchedToOpenCircuit = 29,
        SwitchedToClosedCircuit = 30,
        TankBatteryLow = 32,
        Po2CcrDilLow = 33,
        DecoStopCleared = 34,
        ApneaNeutralBuoyancy = 35,
        ApneaTargetDepth = 36,
        ApneaSurface = 37,
        ApneaHighSpeed = 38,
        ApneaLowSpeed = 39,
        Invalid = 255,
    }

    public enum DiveBacklightMode : byte
    {
        AtDepth = 0,
        AlwaysOn = 1,
        Invalid = 255,
    }

    public enum DiveGasMode : byte
    {
        OpenCircuit = 0,
        ClosedCircuitDiluent = 1,
        Invalid = 255,
    }

    public enum DiveGasStatus : byte
    {
        Disabled = 0,
        Enabled = 1,
        BackupOnly = 2,
        Invalid = 255,
    }

    public static class EllipticalExerciseName
    {
        public const ushort Elliptical = 0;
        public const ushort Invalid = 65535;
    }

    public enum Event : byte
    {
        Timer = 0,
        Workout = 3,
        WorkoutStep = 4,
        PowerDown = 5,
        PowerUp = 6,
        OffCourse = 7,
        Session = 8,
        Lap = 9,
        CoursePoint = 10,
        Battery = 11,
        VirtualPartnerPace = 12,
        HrHighAlert = 13,
        HrLowAlert = 14,
        SpeedHighAlert = 15,
        SpeedLowAlert = 16,
        CadHighAlert = 17,
        CadLowAlert = 18,
        PowerHighAlert = 19,
        PowerLowAlert = 20,
        RecoveryHr = 21,
        BatteryLow = 22,
        TimeDurationAlert = 23,
        DistanceDurationAlert = 24,
        CalorieDurationAlert = 25,
        Activity = 26,
        FitnessEquipment = 27,
        Length = 28,
        UserMarker = 32,
        SportPoint = 33,
        Calibration = 36,
        FrontGearChange = 42,
        RearGearChange = 43,
        RiderPositionChange = 44,
        ElevHighAlert = 45,
        ElevLowAlert = 46,
        CommTimeout = 47,
        AutoActivityDetect = 54,
        DiveAlert = 56,
        DiveGasSwitched = 57,
        TankPressureReserve = 71,
        TankPressureCritical = 72,
        TankLost = 73,
        RadarThreatAlert = 75,
        TankBatteryLow = 76,
        TankPodConnected = 81,
        TankPodDisconnected = 82,
        Invalid = 255,
    }

    public enum EventType : byte
    {
        Start = 0,
        Stop = 1,
        ConsecutiveDepreciated = 2,
        Marker = 3,
        StopAll = 4,
        BeginDepreciated = 5,
        EndDepreciated = 6,
        EndAllDepreciated = 7,
        StopDisable = 8,
        StopDisableAll = 9,
        Invalid = 255,
    }

    public enum ExdDataUnits : byte
    {
        NoUnits = 0,
        Laps = 1,
        MilesPerHour = 2,
        KilometersPerHour = 3,
        FeetPerHour = 4,
        MetersPerHour = 5,
        DegreesCelsius = 6,
        DegreesFarenheit = 7,
        Zone = 8,
        Gear = 9,
        Rpm = 10,
        Bpm = 11,
        Degrees = 12,
        Millimeters = 13,
        Meters = 14,
        Kilometers = 15,
        Feet = 16,
        Yards = 17,
        Kilofeet = 18,
        Miles = 19,
        Time = 20,
        EnumTurnType = 21,
        Percent = 22,
        Watts = 23,
        WattsPerKilogram = 24,
        EnumBatteryStatus = 25,
        EnumBikeLightBeamAngleMode = 26,
        EnumBikeLightBatteryStatus = 27,
        EnumBikeLightNetworkConfigType = 28,
        Lights = 29,
        Seconds = 30,
        Minutes = 31,
        Hours = 32,
        Calories = 33,
        Kilojoules = 34,
        Milliseconds = 35,
        SecondPerMile = 36,
        SecondPerKilometer = 37,
        Centimeter = 38,
        EnumCoursePoint = 39,
        Bradians = 40,
        EnumSport = 41,
        InchesHg = 42,
        MmHg = 43,
        Mbars = 44,
        HectoPascals = 45,
        FeetPerMin = 46,
        MetersPerMin = 47,
        MetersPerSec = 48,
        EightCardinal = 49,
        Invalid = 255,
    }

    public enum ExdDescriptors : byte
    {
        BikeLightBatteryStatus = 0,
        BeamAngleStatus = 1,
        BateryLevel = 2,
        LightNetworkMode = 3,
        NumberLightsConnected = 4,
        Cadence = 5,
        Distance = 6,
        EstimatedTimeOfArrival = 7,
        Heading = 8,
        Time = 9,
        BatteryLevel = 10,
        TrainerResistance = 11,
        TrainerTargetPower = 12,
        TimeSeated = 13,
        TimeStanding = 14,
        Elevation = 15,
        Grade = 16,
        Ascent = 17,
        Descent = 18,
        VerticalSpeed = 19,
        Di2BatteryLevel = 20,
        FrontGear = 21,
        RearGear = 22,
        GearRatio = 23,
        HeartRate = 24,
        HeartRateZone = 25,
        TimeInHeartRateZone = 26,
        HeartRateReserve = 27,
        Calories = 28,
        GpsAccuracy = 29,
        GpsSignalStrength = 30,
        Temperature = 31,
        TimeOfDay = 32,
        Balance = 33,
        PedalSmoothness = 34,
        Power = 35,
        FunctionalThresholdPower = 36,
        IntensityFactor = 37,
        Work = 38,
        PowerRatio = 39,
        NormalizedPower = 40,
        TrainingStressScore = 41,
        TimeOnZone = 42,
        Speed = 43,
        Laps = 44,
        Reps = 45,
        WorkoutStep = 46,
        CourseDistance = 47,
        NavigationDistance = 48,
        CourseEstimatedTimeOfArrival = 49,
        NavigationEstimatedTimeOfArrival = 50,
        CourseTime = 51,
        NavigationTime = 52,
        CourseHeading = 53,
        NavigationHeading = 54,
        PowerZone = 55,
        TorqueEffectiveness = 56,
        TimerTime = 57,
        PowerWeightRatio = 58,
        LeftPlatformCenterOffset = 59,
        RightPlatformCenterOffset = 60,
        LeftPowerPhaseStartAngle = 61,
        RightPowerPhaseStartAngle = 62,
        LeftPowerPhaseFinishAngle = 63,
        RightPowerPhaseFinishAngle = 64,
        Gears = 65,
        Pace = 66,
        TrainingEffect = 67,
        VerticalOscillation = 68,
        VerticalRatio = 69,
        GroundContactTime = 70,
        LeftGroundContactTimeBalance = 71,
        RightGroundContactTimeBalance = 72,
        StrideLength = 73,
        RunningCadence = 74,
        PerformanceCondition = 75,
        CourseType = 76,
        TimeInPowerZone = 77,
        NavigationTurn = 78,
        CourseLocation = 79,
        NavigationLocation = 80,
        Compass = 81,
        GearCombo = 82,
        MuscleOxygen = 83,
        Icon = 84,
        CompassHeading = 85,
        GpsHeading = 86,
        GpsElevation = 87,
        AnaerobicTrainingEffect = 88,
        Course = 89,
        OffCourse = 90,
        GlideRatio = 91,
        VerticalDistance = 92,
        Vmg = 93,
        AmbientPressure = 94,
        Pressure = 95,
        Vam = 96,
        Invalid = 255,
    }

    public enum ExdDisplayType : byte
    {
        Numerical = 0,
        Simple = 1,
        Graph = 2,
        Bar = 3,
        CircleGraph = 4,
        VirtualPartner = 5,
        Balance = 6,
        StringList = 7,
        String = 8,
        SimpleDynamicIcon = 9,
        Gauge = 10,
        Invalid = 255,
    }

    public enum ExdLayout : byte
    {
        FullScreen = 0,
        HalfVertical = 1,
        HalfHorizontal = 2,
        HalfVerticalRightSplit = 3,
        HalfHorizontalBottomSplit = 4,
        FullQuarterSplit = 5,
        HalfVerticalLeftSplit = 6,
        HalfHorizontalTopSplit = 7,
        Dynamic = 8,
        Invalid = 255,
    }

    public enum ExdQualifiers : byte
    {
        NoQualifier = 0,
        Instantaneous = 1,
        Average = 2,
        Lap = 3,
        Maximum = 4,
        MaximumAverage = 5,
        MaximumLap = 6,
        LastLap = 7,
        AverageLap = 8,
        ToDestination = 9,
        ToGo = 10,
        ToNext = 11,
        NextCoursePoint = 12,
        Total = 13,
        ThreeSecondAverage = 14,
        TenSecondAverage = 15,
        ThirtySecondAverage = 16,
        PercentMaximum = 17,
        PercentMaximumAverage = 18,
        LapPercentMaximum = 19,
        Elapsed = 20,
        Sunrise = 21,
        Sunset = 22,
        ComparedToVirtualPartner = 23,
        Maximum24h = 24,
        Minimum24h = 25,
        Minimum = 26,
        First = 27,
        Second = 28,
        Third = 29,
        Shifter = 30,
        LastSport = 31,
        Moving = 32,
        Stopped = 33,
        EstimatedTotal = 34,
        Zone9 = 242,
        Zone8 = 243,
        Zone7 = 244,
        Zone6 = 245,
        Zone5 = 246,
        Zone4 = 247,
        Zone3 = 248,
        Zone2 = 249,
        Zone1 = 250,
        Invalid = 255,
    }

    public enum File : byte
    {
        Device = 1,
        Settings = 2,
        Sport = 3,
        Activity = 4,
        Workout = 5,
        Course = 6,
        Schedules = 7,
        Weight = 9,
        Totals = 10,
        Goals = 11,
        BloodPressure = 14,
        MonitoringA = 15,
        ActivitySummary = 20,
        MonitoringDaily = 28,
        MonitoringB = 32,
        Segment = 34,
        SegmentList = 35,
        ExdConfiguration = 40,
        MfgRangeMin = 247,
        MfgRangeMax = 254,
        Invalid = 255,
    }

    public enum FitnessEquipmentState : byte
    {
        Ready = 0,
        InUse = 1,
        Paused = 2,
        Unknown = 3,
        Invalid = 255,
    }

    public enum GasConsumptionRateType : byte
    {
        PressureSac = 0,
        VolumeSac = 1,
        Rmv = 2,
        Invalid = 255,
    }

    public enum Gender : byte
    {
        Female = 0,
        Male = 1,
        Invalid = 255,
    }

    public enum Goal : byte
    {
        Time = 0,
        Distance = 1,
        Calories = 2,
        Frequency = 3,
        Steps = 4,
        Ascent = 5,
        ActiveMinutes = 6,
        Invalid = 255,
    }

    public enum GoalRecurrence : byte
    {
        Off = 0,
        Daily = 1,
        Weekly = 2,
        Monthly = 3,
        Yearly = 4,
        Custom = 5,
        Invalid = 255,
    }

    public enum GoalSource : byte
    {
        Auto = 0,
        Community = 1,
        User = 2,
        Invalid = 255,
    }

    public enum HrType : byte
    {
        Normal = 0,
        Irregular = 1,
        Invalid = 255,
    }

    public enum HrZoneCalc : byte
    {
        Custom = 0,
        PercentMaxHr = 1,
        PercentHrr = 2,
        PercentLthr = 3,
        Invalid = 255,
    }

    public enum HrvStatus : byte
    {
        None = 0,
        Poor = 1,
        Low = 2,
        Unbalanced = 3,
        Balanced = 4,
        Invalid = 255,
    }

    public enum Intensity : byte
    {
        Active = 0,
        Rest = 1,
        Warmup = 2,
        Cooldown = 3,
        Recovery = 4,
        Interval = 5,
        Other = 6,
        Invalid = 255,
    }

    public enum Language : byte
    {
        English = 0,
        French = 1,
        Italian = 2,
        German = 3,
        Spanish = 4,
        Croatian = 5,
        Czech = 6,
        Danish = 7,
        Dutch = 8,
        Finnish = 9,
        Greek = 10,
        Hungarian = 11,
        Norwegian = 12,
        Polish = 13,
        Portuguese = 14,
        Slovakian = 15,
        Slovenian = 16,
        Swedish = 17,
        Russian = 18,
        Turkish = 19,
        Latvian = 20,
        Ukrainian = 21,
        Arabic = 22,
        Farsi = 23,
        Bulgarian = 24,
        Romanian = 25,
        Chinese = 26,
        Japanese = 27,
        Korean = 28,
        Taiwanese = 29,
        Thai = 30,
        Hebrew = 31,
        BrazilianPortuguese = 32,
        Indonesian = 33,
        Malaysian = 34,
        Vietnamese = 35,
        Burmese = 36,
        Mongolian = 37,
        Custom = 254,
        Invalid = 255,
    }

    public enum LapTrigger : byte
    {
        Manual = 0,
        Time = 1,
        Distance = 2,
        PositionStart = 3,
        PositionLap = 4,
        PositionWaypoint = 5,
        PositionMarked = 6,
        SessionEnd = 7,
        FitnessEquipment = 8,
        Invalid = 255,
    }

    public enum LengthType : byte
    {
        Idle = 0,
        Active = 1,
        Invalid = 255,
    }

    public static class LungeExerciseName
    {
        public const ushort OverheadLunge = 0;
        public const ushort LungeMatrix = 1;
        public const ushort WeightedLungeMatrix = 2;
        public const ushort AlternatingBarbellForwardLunge = 3;
        public const ushort AlternatingDumbbellLungeWithReach = 4;
        public const ushort BackFootElevatedDumbbellSplitSquat = 5;
        public const ushort BarbellBoxLunge = 6;
        public const ushort BarbellBulgarianSplitSquat = 7;
        public const ushort BarbellCrossoverLunge = 8;
        public const ushort BarbellFrontSplitSquat = 9;
        public const ushort BarbellLunge = 10;
        public const ushort BarbellReverseLunge = 11;
        public const ushort BarbellSideLunge = 12;
        public const ushort BarbellSplitSquat = 13;
        public const ushort CoreControlRearLunge = 14;
        public const ushort DiagonalLunge = 15;
        public const ushort DropLunge = 16;
        public const ushort DumbbellBoxLunge = 17;
        public const ushort DumbbellBulgarianSplitSquat = 18;
        public const ushort DumbbellCrossoverLunge = 19;
        public const ushort DumbbellDiagonalLunge = 20;
        public const ushort DumbbellLunge = 21;
        public const ushort DumbbellLungeAndRotation = 22;
        public const ushort DumbbellOverheadBulgarianSplitSquat = 23;
        public const ushort DumbbellReverseLungeToHighKneeAndPress = 24;
        public const ushort DumbbellSideLunge = 25;
        public const ushort ElevatedFrontFootBarbellSplitSquat = 26;
        public const ushort FrontFootElevatedDumbbellSplitSquat = 27;
        public const ushort GunslingerLunge = 28;
        public const ushort LawnmowerLunge = 29;
        public const ushort LowLungeWithIsometricAdduction = 30;
        public const ushort LowSideToSideLunge = 31;
        public const ushort Lunge = 32;
        public const ushort WeightedLunge = 33;
        public const ushort LungeWithArmReach = 34;
        public const ushort LungeWithDiagonalReach = 35;
        public const ushort LungeWithSideBend = 36;
        public const ushort OffsetDumbbellLunge = 37;
        public const ushort OffsetDumbbellReverseLunge = 38;
        public const ushort OverheadBulgarianSplitSquat = 39;
        public const ushort OverheadDumbbellReverseLunge = 40;
        public const ushort OverheadDumbbellSplitSquat = 41;
        public const ushort OverheadLungeWithRotation = 42;
        public const ushort ReverseBarbellBoxLunge = 43;
        public const ushort ReverseBoxLunge = 44;
        public const ushort ReverseDumbbellBoxLunge = 45;
        public const ushort ReverseDumbbellCrossoverLunge = 46;
        public const ushort ReverseDumbbellDiagonalLunge = 47;
        public const ushort ReverseLungeWithReachBack = 48;
        public const ushort WeightedReverseLungeWithReachBack = 49;
        public const ushort ReverseLungeWithTwistAndOverheadReach = 50;
        public const ushort WeightedReverseLungeWithTwistAndOverheadReach = 51;
        public const ushort ReverseSlidingBoxLunge = 52;
        public const ushort WeightedReverseSlidingBoxLunge = 53;
        public const ushort ReverseSlidingLunge = 54;
        public const ushort WeightedReverseSlidingLunge = 55;
        public const ushort RunnersLungeToBalance = 56;
        public const ushort WeightedRunnersLungeToBalance = 57;
        public const ushort ShiftingSideLunge = 58;
        public const ushort SideAndCrossoverLunge = 59;
        public const ushort WeightedSideAndCrossoverLunge = 60;
        public const ushort SideLunge = 61;
        public const ushort WeightedSideLunge = 62;
        public const ushort SideLungeAndPress = 63;
        public const ushort SideLungeJumpOff = 64;
        public const ushort SideLungeSweep = 65;
        public const ushort WeightedSideLungeSweep = 66;
        public const ushort SideLungeToCrossoverTap = 67;
        public const ushort WeightedSideLungeToCrossoverTap = 68;
        public const ushort SideToSideLungeChops = 69;
        public const ushort WeightedSideToSideLungeChops = 70;
        public const ushort SiffJumpLunge = 71;
        public const ushort WeightedSiffJumpLunge = 72;
        public const ushort SingleArmReverseLungeAndPress = 73;
        public const ushort SlidingLateralLunge = 74;
        public const ushort WeightedSlidingLateralLunge = 75;
        public const ushort WalkingBarbellLunge = 76;
        public const ushort WalkingDumbbellLunge = 77;
        public const ushort WalkingLunge = 78;
        public const ushort WeightedWalkingLunge = 79;
        public const ushort WideGripOverheadBarbellSplitSquat = 80;
        public const ushort AlternatingDumbbellLunge = 81;
        public const ushort DumbbellReverseLunge = 82;
        public const ushort OverheadDumbbellLunge = 83;
        public const ushort ScissorPowerSwitch = 84;
        public const ushort DumbbellOverheadWalkingLunge = 85;
        public const ushort CurtsyLunge = 86;
        public const ushort WeightedCurtsyLunge = 87;
        public const ushort WeightedShiftingSideLunge = 88;
        public const ushort WeightedSideLungeAndPress = 89;
        public const ushort WeightedSideLungeJumpOff = 90;
        public const ushort Invalid = 65535;
    }

    public static class Manufacturer
    {
        public const ushort Garmin = 1;
        public const ushort GarminFr405Antfs = 2;
        public const ushort Zephyr = 3;
        public const ushort Dayton = 4;
        public const ushort Idt = 5;
        public const ushort Srm = 6;
        public const ushort Quarq = 7;
        public const ushort Ibike = 8;
        public const ushort Saris = 9;
        public const ushort SparkHk = 10;
        public const ushort Tanita = 11;
        public const ushort Echowell = 12;
        public const ushort DynastreamOem = 13;
        public const ushort Nautilus = 14;
        public const ushort Dynastream = 15;
        public const ushort Timex = 16;
        public const ushort Metrigear = 17;
        public const ushort Xelic = 18;
        public const ushort Beurer = 19;
        public const ushort Cardiosport = 20;
        public const ushort AAndD = 21;
        public const ushort Hmm = 22;
        public const ushort Suunto = 23;
        public const ushort ThitaElektronik = 24;
        public const ushort Gpulse = 25;
        public const ushort CleanMobile = 26;
        public const ushort PedalBrain = 27;
        public const ushort Peaksware = 28;
        public const ushort Saxonar = 29;
        public const ushort LemondFitness = 30;
        public const ushort Dexcom = 31;
        public const ushort WahooFitness = 32;
        public const ushort OctaneFitness = 33;
        public const ushort Archinoetics = 34;
        public const ushort TheHurtBox = 35;
        public const ushort CitizenSystems = 36;
        public const ushort Magellan = 37;
        public const ushort Osynce = 38;
        public const ushort Holux = 39;
        public const ushort Concept2 = 40;
        public const ushort Shimano = 41;
        public const ushort OneGiantLeap = 42;
        public const ushort AceSensor = 43;
        public const ushort BrimBrothers = 44;
        public const ushort Xplova = 45;
        public const ushort PerceptionDigital = 46;
        public const ushort Bf1systems = 47;
        public const ushort Pioneer = 48;
        public const ushort Spantec = 49;
        public const ushort Metalogics = 50;
        public const ushort _4iiiis = 51;
        public const ushort SeikoEpson = 52;
        public const ushort SeikoEpsonOem = 53;
        public const ushort IforPowell = 54;
        public const ushort MaxwellGuider = 55;
        public const ushort StarTrac = 56;
        public const ushort Breakaway = 57;
        public const ushort AlatechTechnologyLtd = 58;
        public const ushort MioTechnologyEurope = 59;
        public const ushort Rotor = 60;
        public const ushort Geonaute = 61;
        public const ushort IdBike = 62;
        public const ushort Specialized = 63;
        public const ushort Wtek = 64;
        public const ushort PhysicalEnterprises = 65;
        public const ushort NorthPoleEngineering = 66;
        public const ushort Bkool = 67;
        public const ushort Cateye = 68;
        public const ushort StagesCycling = 69;
        public const ushort Sigmasport = 70;
        public const ushort Tomtom = 71;
        public const ushort Peripedal = 72;
        public const ushort Wattbike = 73;
        public const ushort Moxy = 76;
        public const ushort Ciclosport = 77;
        public const ushort Powerbahn = 78;
        public const ushort AcornProjectsAps = 79;
        public const ushort Lifebeam = 80;
        public const ushort Bontrager = 81;
        public const ushort Wellgo = 82;
        public const ushort Scosche = 83;
        public const ushort Magura = 84;
        public const ushort Woodway = 85;
        public const ushort Elite = 86;
        public const ushort NielsenKellerman = 87;
        public const ushort DkCity = 88;
        public const ushort Tacx = 89;
        public const ushort DirectionTechnology = 90;
        public const ushort Magtonic = 91;
        public const ushort _1partcarbon = 92;
        public const ushort InsideRideTechnologies = 93;
        public const ushort SoundOfMotion = 94;
        public const ushort Stryd = 95;
        public const ushort Icg = 96;
        public const ushort MiPulse = 97;
        public const ushort BsxAthletics = 98;
        public const ushort Look = 99;
        public const ushort CampagnoloSrl = 100;
        public const ushort BodyBikeSmart = 101;
        public const ushort Praxisworks = 102;
        public const ushort LimitsTechnology = 103;
        public const ushort TopactionTechnology = 104;
        public const ushort Cosinuss = 105;
        public const ushort Fitcare = 106;
        public const ushort Magene = 107;
        public const ushort GiantManufacturingCo = 108;
        public const ushort Tigrasport = 109;
        public const ushort Salutron = 110;
        public const ushort Technogym = 111;
        public const ushort BrytonSensors = 112;
        public const ushort LatitudeLimited = 113;
        public const ushort SoaringTechnology = 114;
        public const ushort Igpsport = 115;
        public const ushort Thinkrider = 116;
        public const ushort GopherSport = 117;
        public const ushort Waterrower = 118;
        public const ushort Orangetheory = 119;
        public const ushort Inpeak = 120;
        public const ushort Kinetic = 121;
        public const ushort JohnsonHealthTech = 122;
        public const ushort PolarElectro = 123;
        public const ushort Seesense = 124;
        public const ushort NciTechnology = 125;
        public const ushort Iqsquare = 126;
        public const ushort Leomo = 127;
        public const ushort IfitCom = 128;
        public const ushort CorosByte = 129;
        public const ushort VersaDesign = 130;
        public const ushort Chileaf = 131;
        public const ushort Cycplus = 132;
        public const ushort GravaaByte = 133;
        public const ushort Sigeyi = 134;
        public const ushort Coospo = 135;
        public const ushort Geoid = 136;
        public const ushort Bosch = 137;
        public const ushort Kyto = 138;
        public const ushort KineticSports = 139;
        public const ushort DecathlonByte = 140;
        public const ushort TqSystems = 141;
        public const ushort TagHeuer = 142;
        public const ushort KeiserFitness = 143;
        public const ushort ZwiftByte = 144;
        public const ushort PorscheEp = 145;
        public const ushort Blackbird = 146;
        public const ushort MeilanByte = 147;
        public const ushort Ezon = 148;
        public const ushort Laisi = 149;
        public const ushort Myzone = 150;
        public const ushort Abawo = 151;
        public const ushort Bafang = 152;
        public const ushort LuhongTechnology = 153;
        public const ushort Development = 255;
        public const ushort Healthandlife = 257;
        public const ushort Lezyne = 258;
        public const ushort ScribeLabs = 259;
        public const ushort Zwift = 260;
        public const ushort Watteam = 261;
        public const ushort Recon = 262;
        public const ushort FaveroElectronics = 263;
        public const ushort Dynovelo = 264;
        public const ushort Strava = 265;
        public const ushort Precor = 266;
        public const ushort Bryton = 267;
        public const ushort Sram = 268;
        public const ushort Navman = 269;
        public const ushort Cobi = 270;
        public const ushort Spivi = 271;
        public const ushort MioMagellan = 272;
        public const ushort Evesports = 273;
        public const ushort SensitivusGauge = 274;
        public const ushort Podoon = 275;
        public const ushort LifeTimeFitness = 276;
        public const ushort FalcoEMotors = 277;
        public const ushort Minoura = 278;
        public const ushort Cycliq = 279;
        public const ushort Luxottica = 280;
        public const ushort TrainerRoad = 281;
        public const ushort TheSufferfest = 282;
        public const ushort Fullspeedahead = 283;
        public const ushort Virtualtraining = 284;
        public const ushort Feedbacksports = 285;
        public const ushort Omata = 286;
        public const ushort Vdo = 287;
        public const ushort Magneticdays = 288;
        public const ushort Hammerhead = 289;
        public const ushort KineticByKurt = 290;
        public const ushort Shapelog = 291;
        public const ushort Dabuziduo = 292;
        public const ushort Jetblack = 293;
        public const ushort Coros = 294;
        public const ushort Virtugo = 295;
        public const ushort Velosense = 296;
        public const ushort Cycligentinc = 297;
        public const ushort Trailforks = 298;
        public const ushort MahleEbikemotion = 299;
        public const ushort Nurvv = 300;
        public const ushort Microprogram = 301;
        public const ushort Zone5cloud = 302;
        public const ushort Greenteg = 303;
        public const ushort YamahaMotors = 304;
        public const ushort Whoop = 305;
        public const ushort Gravaa = 306;
        public const ushort Onelap = 307;
        public const ushort MonarkExercise = 308;
        public const ushort Form = 309;
        public const ushort Decathlon = 310;
        public const ushort Syncros = 311;
        public const ushort Heatup = 312;
        public const ushort Cannondale = 313;
        public const ushort TrueFitness = 314;
        public const ushort RGTCycling = 315;
        public const ushort Vasa = 316;
        public const ushort RaceRepublic = 317;
        public const ushort Fazua = 318;
        public const ushort OrekaTraining = 319;
        public const ushort Lsec = 320;
        public const ushort LululemonStudio = 321;
        public const ushort Shanyue = 322;
        public const ushort SpinningMda = 323;
        public const ushort Hilldating = 324;
        public const ushort AeroSensor = 325;
        public const ushort Nike = 326;
        public const ushort Magicshine = 327;
        public const ushort Ictrainer = 328;
        public const ushort AbsoluteCycling = 329;
        public const ushort EoSwimbetter = 330;
        public const ushort Mywhoosh = 331;
        public const ushort Ravemen = 332;
        public const ushort TektroRacingProducts = 333;
        public const ushort DaradInnovationCorporation = 334;
        public const ushort Cycloptim = 335;
        public const ushort Runna = 337;
        public const ushort Zepp = 339;
        public const ushort Peloton = 340;
        public const ushort Carv = 341;
        public const ushort Tissot = 342;
        public const ushort RealVelo = 345;
        public const ushort Wetech = 346;
        public const ushort Jespr = 347;
        public const ushort Huawei = 348;
        public const ushort Gotoes = 349;
        public const ushort CadenceApp = 350;
        public const ushort Actigraphcorp = 5759;
        public const ushort Invalid = 65535;
    }

    public enum MaxMetCategory : byte
    {
        Generic = 0,
        Cycling = 1,
        Invalid = 255,
    }

    public enum MaxMetHeartRateSource : byte
    {
        Whr = 0,
        Hrm = 1,
        Invalid = 255,
    }

    public enum MaxMetSpeedSource : byte
    {
        OnboardGps = 0,
        ConnectedGps = 1,
        Cadence = 2,
        Invalid = 255,
    }

    public enum MesgCount : byte
    {
        NumPerFile = 0,
        MaxPerFile = 1,
        MaxPerFileType = 2,
        Invalid = 255,
    }

    public static class MesgNum
    {
        public const ushort FileId = 0;
        public const ushort Capabilities = 1;
        public const ushort DeviceSettings = 2;
        public const ushort UserProfile = 3;
        public const ushort HrmProfile = 4;
        public const ushort SdmProfile = 5;
        public const ushort BikeProfile = 6;
        public const ushort ZonesTarget = 7;
        public const ushort HrZone = 8;
        public const ushort PowerZone = 9;
        public const ushort MetZone = 10;
        public const ushort Sport = 12;
        public const ushort TrainingSettings = 13;
        public const ushort Goal = 15;
        public const ushort Session = 18;
        public const ushort Lap = 19;
        public const ushort Record = 20;
        public const ushort Event = 21;
        public const ushort DeviceInfo = 23;
        public const ushort Workout = 26;
        public const ushort WorkoutStep = 27;
        public const ushort Schedule = 28;
        public const ushort WeightScale = 30;
        public const ushort Course = 31;
        public const ushort CoursePoint = 32;
        public const ushort Totals = 33;
        public const ushort Activity = 34;
        public const ushort Software = 35;
        public const ushort FileCapabilities = 37;
        public const ushort MesgCapabilities = 38;
        public const ushort FieldCapabilities = 39;
        public const ushort FileCreator = 49;
        public const ushort BloodPressure = 51;
        public const ushort SpeedZone = 53;
        public const ushort Monitoring = 55;
        public const ushort TrainingFile = 72;
        public const ushort Hrv = 78;
        public const ushort AntRx = 80;
        public const ushort AntTx = 81;
        public const ushort AntChannelId = 82;
        public const ushort Length = 101;
        public const ushort MonitoringInfo = 103;
        public const ushort Pad = 105;
        public const ushort SlaveDevice = 106;
        public const ushort Connectivity = 127;
        public const ushort WeatherConditions = 128;
        public const ushort WeatherAlert = 129;
        public const ushort CadenceZone = 131;
        public const ushort Hr = 132;
        public const ushort SegmentLap = 142;
        public const ushort MemoGlob = 145;
        public const ushort SegmentId = 148;
        public const ushort SegmentLeaderboardEntry = 149;
        public const ushort SegmentPoint = 150;
        public const ushort SegmentFile = 151;
        public const ushort WorkoutSession = 158;
        public const ushort WatchfaceSettings = 159;
        public const ushort GpsMetadata = 160;
        public const ushort CameraEvent = 161;
        public const ushort TimestampCorrelation = 162;
        public const ushort GyroscopeData = 164;
        public const ushort AccelerometerData = 165;
        public const ushort ThreeDSensorCalibration = 167;
        public const ushort VideoFrame = 169;
        public const ushort ObdiiData = 174;
        public const ushort NmeaSentence = 177;
        public const ushort AviationAttitude = 178;
        public const ushort Video = 184;
        public const ushort VideoTitle = 185;
        public const ushort VideoDescription = 186;
        public const ushort VideoClip = 187;
        public const ushort OhrSettings = 188;
        public const ushort ExdScreenConfiguration = 200;
        public const ushort ExdDataFieldConfiguration = 201;
        public const ushort ExdDataConceptConfiguration = 202;
        public const ushort FieldDescription = 206;
        public const ushort DeveloperDataId = 207;
        public const ushort MagnetometerData = 208;
        public const ushort BarometerData = 209;
        public const ushort OneDSensorCalibration = 210;
        public const ushort MonitoringHrData = 211;
        public const ushort TimeInZone = 216;
        public const ushort Set = 225;
        public const ushort StressLevel = 227;
        public const ushort MaxMetData = 229;
        public const ushort DiveSettings = 258;
        public const ushort DiveGas = 259;
        public const ushort DiveAlarm = 262;
        public const ushort ExerciseTitle = 264;
        public const ushort DiveSummary = 268;
        public const ushort Spo2Data = 269;
        public const ushort SleepLevel = 275;
        public const ushort Jump = 285;
        public const ushort AadAccelFeatures = 289;
        public const ushort BeatIntervals = 290;
        public const ushort RespirationRate = 297;
        public const ushort HsaAccelerometerData = 302;
        public const ushort HsaStepData = 304;
        public const ushort HsaSpo2Data = 305;
        public const ushort HsaStressData = 306;
        public const ushort HsaRespirationData = 307;
        public const ushort HsaHeartRateData = 308;
        public const ushort Split = 312;
        public const ushort SplitSummary = 313;
        public const ushort HsaBodyBatteryData = 314;
        public const ushort HsaEvent = 315;
        public const ushort ClimbPro = 317;
        public const ushort TankUpdate = 319;
        public const ushort TankSummary = 323;
        public const ushort SleepAssessment = 346;
        public const ushort HrvStatusSummary = 370;
        public const ushort HrvValue = 371;
        public const ushort RawBbi = 372;
        public const ushort DeviceAuxBatteryInfo = 375;
        public const ushort HsaGyroscopeData = 376;
        public const ushort ChronoShotSession = 387;
        public const ushort ChronoShotData = 388;
        public const ushort HsaConfigurationData = 389;
        public const ushort DiveApneaAlarm = 393;
        public const ushort SkinTempOvernight = 398;
        public const ushort HsaWristTemperatureData = 409;
        public const ushort NapEvent = 412;
        public const ushort SleepDisruptionSeverityPeriod = 470;
        public const ushort SleepDisruptionOvernightSeverity = 471;
        public const ushort MfgRangeMin = 65280;
        public const ushort MfgRangeMax = 65534;
        public const ushort Invalid = 65535;
    }

    public enum NoFlyTimeMode : byte
    {
        Standard = 0,
        Flat24Hours = 1,
        Invalid = 255,
    }

    public enum PowerPhaseType : byte
    {
        PowerPhaseStartAngle = 0,
        PowerPhaseEndAngle = 1,
        PowerPhaseArcLength = 2,
        PowerPhaseCenter = 3,
        Invalid = 255,
    }

    public enum ProjectileType : byte
    {
        Arrow = 0,
        RifleCartridge = 1,
        PistolCartridge = 2,
        Shotshell = 3,
        AirRiflePellet = 4,
        Other = 5,
        Invalid = 255,
    }

    public enum PwrZoneCalc : byte
    {
        Custom = 0,
        PercentFtp = 1,
        Invalid = 255,
    }

    public enum RadarThreatLevelType : byte
    {
        ThreatUnknown = 0,
        ThreatNone = 1,
        ThreatApproaching = 2,
        ThreatApproachingFast = 3,
        Invalid = 255,
    }

    public enum RiderPositionType : byte
    {
        Seated = 0,
        Standing = 1,
        TransitionToSeated = 2,
        TransitionToStanding = 3,
        Invalid = 255,
    }

    public enum Schedule : byte
    {
        Workout = 0,
        Course = 1,
        Invalid = 255,
    }

    public enum SegmentDeleteStatus : byte
    {
        DoNotDelete = 0,
        DeleteOne = 1,
        DeleteAll = 2,
        Invalid = 255,
    }

    public enum SegmentLapStatus : byte
    {
        End = 0,
        Fail = 1,
        Invalid = 255,
    }

    public enum SegmentLeaderboardType : byte
    {
        Overall = 0,
        PersonalBest = 1,
        Connections = 2,
        Group = 3,
        Challenger = 4,
        Kom = 5,
        Qom = 6,
        Pr = 7,
        Goal = 8,
        Carrot = 9,
        ClubLeader = 10,
        Rival = 11,
        Last = 12,
        RecentBest = 13,
        CourseRecord = 14,
        Invalid = 255,
    }

    public enum SegmentSelectionType : byte
    {
        Starred = 0,
        Suggested = 1,
        Invalid = 255,
    }

    public enum SensorType : byte
    {
        Accelerometer = 0,
        Gyroscope = 1,
        Compass = 2,
        Barometer = 3,
        Invalid = 255,
    }

    public enum SessionTrigger : byte
    {
        ActivityEnd = 0,
        Manual = 1,
        AutoMultiSport = 2,
        FitnessEquipment = 3,
        Invalid = 255,
    }

    public enum SetType : byte
    {
        Rest = 0,
        Active = 1,
        Invalid = 255,
    }

    public enum Side : byte
    {
        Right = 0,
        Left = 1,
        Invalid = 255,
    }

    public enum SleepDisruptionSeverity : byte
    {
        None = 0,
        Low = 1,
        Medium = 2,
        High = 3,
        Invalid = 255,
    }

    public enum SleepLevel : byte
    {
        Unmeasurable = 0,
        Awake = 1,
        Light = 2,
        Deep = 3,
        Rem = 4,
        Invalid = 255,
    }

    public enum SourceType : byte
    {
        Ant = 0,
        Antplus = 1,
        Bluetooth = 2,
        BluetoothLowEnergy = 3,
        Wifi = 4,
        Local = 5,
        Invalid = 255,
    }

    public enum SplitType : byte
    {
        AscentSplit = 1,
        DescentSplit = 2,
        IntervalActive = 3,
        IntervalRest = 4,
        IntervalWarmup = 5,
        IntervalCooldown = 6,
        IntervalRecovery = 7,
        IntervalOther = 8,
        ClimbActive = 9,
        ClimbRest = 10,
        SurfActive = 11,
        RunActive = 12,
        RunRest = 13,
        WorkoutRound = 14,
        RwdRun = 17,
        RwdWalk = 18,
        WindsurfActive = 21,
        RwdStand = 22,
        Transition = 23,
        SkiLiftSplit = 28,
        SkiRunSplit = 29,
        Invalid = 255,
    }

    public enum Spo2MeasurementType : byte
    {
        OffWrist = 0,
        SpotCheck = 1,
        ContinuousCheck = 2,
        Periodic = 3,
        Invalid = 255,
    }

    public enum Sport : byte
    {
        Generic = 0,
        Running = 1,
        Cycling = 2,
        Transition = 3,
        FitnessEquipment = 4,
        Swimming = 5,
        Basketball = 6,
        Soccer = 7,
        Tennis = 8,
        AmericanFootball = 9,
        Training = 10,
        Walking = 11,
        CrossCountrySkiing = 12,
        AlpineSkiing = 13,
        Snowboarding = 14,
        Rowing = 15,
        Mountaineering = 16,
        Hiking = 17,
        Multisport = 18,
        Paddling = 19,
        Flying = 20,
        EBiking = 21,
        Motorcycling = 22,
        Boating = 23,
        Driving = 24,
        Golf = 25,
        HangGliding = 26,
        HorsebackRiding = 27,
        Hunting = 28,
        Fishing = 29,
        InlineSkating = 30,
        RockClimbing = 31,
        Sailing = 32,
        IceSkating = 33,
        SkyDiving = 34,
        Snowshoeing = 35,
        Snowmobiling = 36,
        StandUpPaddleboarding = 37,
        Surfing = 38,
        Wakeboarding = 39,
        WaterSkiing = 40,
        Kayaking = 41,
        Rafting = 42,
        Windsurfing = 43,
        Kitesurfing = 44,
        Tactical = 45,
        Jumpmaster = 46,
        Boxing = 47,
        FloorClimbing = 48,
        Baseball = 49,
        Diving = 53,
        Shooting = 56,
        WinterSport = 58,
        Grinding = 59,
        Hiit = 62,
        VideoGaming = 63,
        Racket = 64,
        WheelchairPushWalk = 65,
        WheelchairPushRun = 66,
        Meditation = 67,
        ParaSport = 68,
        DiscGolf = 69,
        TeamSport = 70,
        Cricket = 71,
        Rugby = 72,
        Hockey = 73,
        Lacrosse = 74,
        Volleyball = 75,
        WaterTubing = 76,
        Wakesurfing = 77,
        WaterSport = 78,
        Archery = 79,
        MixedMartialArts = 80,
        MotorSports = 81,
        Snorkeling = 82,
        Dance = 83,
        JumpRope = 84,
        PoolApnea = 85,
        Mobility = 86,
        Geocaching = 87,
        Canoeing = 88,
        All = 254,
        Invalid = 255,
    }

    public enum SportEvent : byte
    {
        Uncategorized = 0,
        Geocaching = 1,
        Fitness = 2,
        Recreation = 3,
        Race = 4,
        SpecialEvent = 5,
        Training = 6,
        Transportation = 7,
        Touring = 8,
        Invalid = 255,
    }

    public enum StrokeType : byte
    {
        NoEvent = 0,
        Other = 1,
        Serve = 2,
        Forehand = 3,
        Backhand = 4,
        Smash = 5,
        Invalid = 255,
    }

    public enum SubSport : byte
    {
        Generic = 0,
        Treadmill = 1,
        Street = 2,
        Trail = 3,
        Track = 4,
        Spin = 5,
        IndoorCycling = 6,
        Road = 7,
        Mountain = 8,
        Downhill = 9,
        Recumbent = 10,
        Cyclocross = 11,
        HandCycling = 12,
        TrackCycling = 13,
        IndoorRowing = 14,
        Elliptical = 15,
        StairClimbing = 16,
        LapSwimming = 17,
        OpenWater = 18,
        FlexibilityTraining = 19,
        StrengthTraining = 20,
        WarmUp = 21,
        Match = 22,
        Exercise = 23,
        Challenge = 24,
        IndoorSkiing = 25,
        CardioTraining = 26,
        IndoorWalking = 27,
        EBikeFitness = 28,
        Bmx = 29,
        CasualWalking = 30,
        SpeedWalking = 31,
        BikeToRunTransition = 32,
        RunToBikeTransition = 33,
        SwimToBikeTransition = 34,
        Atv = 35,
        Motocross = 36,
        Backcountry = 37,
        Resort = 38,
        RcDrone = 39,
        Wingsuit = 40,
        Whitewater = 41,
        SkateSkiing = 42,
        Yoga = 43,
        Pilates = 44,
        IndoorRunning = 45,
        GravelCycling = 46,
        EBikeMountain = 47,
        Commuting = 48,
        MixedSurface = 49,
        Navigate = 50,
        TrackMe = 51,
        Map = 52,
        SingleGasDiving = 53,
        MultiGasDiving = 54,
        GaugeDiving = 55,
        ApneaDiving = 56,
        ApneaHunting = 57,
        VirtualActivity = 58,
        Obstacle = 59,
        Breathing = 62,
        CcrDiving = 63,
        SailRace = 65,
        Expedition = 66,
        Ultra = 67,
        IndoorClimbing = 68,
        Bouldering = 69,
        Hiit = 70,
        IndoorGrinding = 71,
        HuntingWithDogs = 72,
        Amrap = 73,
        Emom = 74,
        Tabata = 75,
        Esport = 77,
        Triathlon = 78,
        Duathlon = 79,
        Brick = 80,
        SwimRun = 81,
        AdventureRace = 82,
        TruckerWorkout = 83,
        Pickleball = 84,
        Padel = 85,
        IndoorWheelchairWalk = 86,
        IndoorWheelchairRun = 87,
        IndoorHandCycling = 88,
        Field = 90,
        Ice = 91,
        Ultimate = 92,
        Platform = 93,
        Squash = 94,
        Badminton = 95,
        Racquetball = 96,
        TableTennis = 97,
        Overland = 98,
        TrollingMotor = 99,
        FlyCanopy = 110,
        FlyParaglide = 111,
        FlyParamotor = 112,
        FlyPressurized = 113,
        FlyNavigate = 114,
        FlyTimer = 115,
        FlyAltimeter = 116,
        FlyWx = 117,
        FlyVfr = 118,
        FlyIfr = 119,
        DynamicApnea = 121,
        Enduro = 123,
        Rucking = 124,
        Rally = 125,
        PoolTriathlon = 126,
        EBikeEnduro = 127,
        All = 254,
        Invalid = 255,
    }

    public enum SwimStroke : byte
    {
        Freestyle = 0,
        Backstroke = 1,
        Breaststroke = 2,
        Butterfly = 3,
        Drill = 4,
        Mixed = 5,
        Im = 6,
        ImByRound = 7,
        Rimo = 8,
        Invalid = 255,
    }

    public enum Switch : byte
    {
        Off = 0,
        On = 1,
        Auto = 2,
        Invalid = 255,
    }

    public enum TapSensitivity : byte
    {
        High = 0,
        Medium = 1,
        Low = 2,
        Invalid = 255,
    }

    public enum TimeMode : byte
    {
        Hour12 = 0,
        Hour24 = 1,
        Military = 2,
        Hour12WithSeconds = 3,
        Hour24WithSeconds = 4,
        Utc = 5,
        Invalid = 255,
    }

    public enum TimeZone : byte
    {
        Almaty = 0,
        Bangkok = 1,
        Bombay = 2,
        Brasilia = 3,
        Cairo = 4,
        CapeVerdeIs = 5,
        Darwin = 6,
        Eniwetok = 7,
        Fiji = 8,
        HongKong = 9,
        Islamabad = 10,
        Kabul = 11,
        Magadan = 12,
        MidAtlantic = 13,
        Moscow = 14,
        Muscat = 15,
        Newfoundland = 16,
        Samoa = 17,
        Sydney = 18,
        Tehran = 19,
        Tokyo = 20,
        UsAlaska = 21,
        UsAtlantic = 22,
        UsCentral = 23,
        UsEastern = 24,
        UsHawaii = 25,
        UsMountain = 26,
        UsPacific = 27,
        Other = 28,
        Auckland = 29,
        Kathmandu = 30,
        EuropeWesternWet = 31,
        EuropeCentralCet = 32,
        EuropeEasternEet = 33,
        Jakarta = 34,
        Perth = 35,
        Adelaide = 36,
        Brisbane = 37,
        Tasmania = 38,
        Iceland = 39,
        Amsterdam = 40,
        Athens = 41,
        Barcelona = 42,
        Berlin = 43,
        Brussels = 44,
        Budapest = 45,
        Copenhagen = 46,
        Dublin = 47,
        Helsinki = 48,
        Lisbon = 49,
        London = 50,
        Madrid = 51,
        Munich = 52,
        Oslo = 53,
        Paris = 54,
        Prague = 55,
        Reykjavik = 56,
        Rome = 57,
        Stockholm = 58,
        Vienna = 59,
        Warsaw = 60,
        Zurich = 61,
        Quebec = 62,
        Ontario = 63,
        Manitoba = 64,
        Saskatchewan = 65,
        Alberta = 66,
        BritishColumbia = 67,
        Boise = 68,
        Boston = 69,
        Chicago = 70,
        Dallas = 71,
        Denver = 72,
        KansasCity = 73,
        LasVegas = 74,
        LosAngeles = 75,
        Miami = 76,
        Minneapolis = 77,
        NewYork = 78,
        NewOrleans = 79,
        Phoenix = 80,
        SantaFe = 81,
        Seattle = 82,
        WashingtonDc = 83,
        UsArizona = 84,
        Chita = 85,
        Ekaterinburg = 86,
        Irkutsk = 87,
        Kaliningrad = 88,
        Krasnoyarsk = 89,
        Novosibirsk = 90,
        PetropavlovskKamchatskiy = 91,
        Samara = 92,
        Vladivostok = 93,
        MexicoCentral = 94,
        MexicoMountain = 95,
        MexicoPacific = 96,
        CapeTown = 97,
        Winkhoek = 98,
        Lagos = 99,
        Riyahd = 100,
        Venezuela = 101,
        AustraliaLh = 102,
        Santiago = 103,
        Manual = 253,
        Automatic = 254,
        Invalid = 255,
    }

    public enum TimerTrigger : byte
    {
        Manual = 0,
        Auto = 1,
        FitnessEquipment = 2,
        Invalid = 255,
    }

    public enum TissueModelType : byte
    {
        Zhl16c = 0,
        Invalid = 255,
    }

    public enum Tone : byte
    {
        Off = 0,
        Tone = 1,
        Vibrate = 2,
        ToneAndVibrate = 3,
        Invalid = 255,
    }

    public enum TurnType : byte
    {
        ArrivingIdx = 0,
        ArrivingLeftIdx = 1,
        ArrivingRightIdx = 2,
        ArrivingViaIdx = 3,
        ArrivingViaLeftIdx = 4,
        ArrivingViaRightIdx = 5,
        BearKeepLeftIdx = 6,
        BearKeepRightIdx = 7,
        ContinueIdx = 8,
        ExitLeftIdx = 9,
        ExitRightIdx = 10,
        FerryIdx = 11,
        Roundabout45Idx = 12,
        Roundabout90Idx = 13,
        Roundabout135Idx = 14,
        Roundabout180Idx = 15,
        Roundabout225Idx = 16,
        Roundabout270Idx = 17,
        Roundabout315Idx = 18,
        Roundabout360Idx = 19,
        RoundaboutNeg45Idx = 20,
        RoundaboutNeg90Idx = 21,
        RoundaboutNeg135Idx = 22,
        RoundaboutNeg180Idx = 23,
        RoundaboutNeg225Idx = 24,
        RoundaboutNeg270Idx = 25,
        RoundaboutNeg315Idx = 26,
        RoundaboutNeg360Idx = 27,
        RoundaboutGenericIdx = 28,
        RoundaboutNegGenericIdx = 29,
        SharpTurnLeftIdx = 30,
        SharpTurnRightIdx = 31,
        TurnLeftIdx = 32,
        TurnRightIdx = 33,
        UturnLeftIdx = 34,
        UturnRightIdx = 35,
        IconInvIdx = 36,
        IconIdxCnt = 37,
        Invalid = 255,
    }

    public enum WatchfaceMode : byte
    {
        Digital = 0,
        Analog = 1,
        ConnectIq = 2,
        Disabled = 3,
        Invalid = 255,
    }

    public enum WaterType : byte
    {
        Fresh = 0,
        Salt = 1,
        En13319 = 2,
        Custom = 3,
        Invalid = 255,
    }

    public enum WeatherReport : byte
    {
        Current = 0,
        Forecast = 1,
        HourlyForecast = 1,
        DailyForecast = 2,
        Invalid = 255,
    }

    public enum WeatherSevereType : byte
    {
        Unspecified = 0,
        Tornado = 1,
        Tsunami = 2,
        Hurricane = 3,
        ExtremeWind = 4,
        Typhoon = 5,
        InlandHurricane = 6,
        HurricaneForceWind = 7,
        Waterspout = 8,
        SevereThunderstorm = 9,
        WreckhouseWinds = 10,
        LesSuetesWind = 11,
        Avalanche = 12,
        FlashFlood = 13,
        TropicalStorm = 14,
        InlandTropicalStorm = 15,
        Blizzard = 16,
        IceStorm = 17,
        FreezingRain = 18,
        DebrisFlow = 19,
        FlashFreeze = 20,
        DustStorm = 21,
        HighWind = 22,
        WinterStorm = 23,
        HeavyFreezingSpray = 24,
        ExtremeCold = 25,
        WindChill = 26,
        ColdWave = 27,
        HeavySnowAlert = 28,
        LakeEffectBlowingSnow = 29,
        SnowSquall = 30,
        LakeEffectSnow = 31,
        WinterWeather = 32,
        Sleet = 33,
        Snowfall = 34,
        SnowAndBlowingSnow = 35,
        BlowingSnow = 36,
        SnowAlert = 37,
        ArcticOutflow = 38,
        FreezingDrizzle = 39,
        Storm = 40,
        StormSurge = 41,
        Rainfall = 42,
        ArealFlood = 43,
        CoastalFlood = 44,
        LakeshoreFlood = 45,
        ExcessiveHeat = 46,
        Heat = 47,
        Weather = 48,
        HighHeatAndHumidity = 49,
        HumidexAndHealth = 50,
        Humidex = 51,
        Gale = 52,
        FreezingSpray = 53,
        SpecialMarine = 54,
        Squall = 55,
        StrongWind = 56,
        LakeWind = 57,
        MarineWeather = 58,
        Wind = 59,
        SmallCraftHazardousSeas = 60,
        HazardousSeas = 61,
        SmallCraft = 62,
        SmallCraftWinds = 63,
        SmallCraftRoughBar = 64,
        HighWaterLevel = 65,
        Ashfall = 66,
        FreezingFog = 67,
        DenseFog = 68,
        DenseSmoke = 69,
        BlowingDust = 70,
        HardFreeze = 71,
        Freeze = 72,
        Frost = 73,
        FireWeather = 74,
        Flood = 75,
        RipTide = 76,
        HighSurf = 77,
        Smog = 78,
        AirQuality = 79,
        BriskWind = 80,
        AirStagnation = 81,
        LowWater = 82,
        Hydrological = 83,
        SpecialWeather = 84,
        Invalid = 255,
    }

    public enum WeatherSeverity : byte
    {
        Unknown = 0,
        Warning = 1,
        Watch = 2,
        Advisory = 3,
        Statement = 4,
        Invalid = 255,
    }

    public enum WeatherStatus : byte
    {
        Clear = 0,
        PartlyCloudy = 1,
        MostlyCloudy = 2,
        Rain = 3,
        Snow = 4,
        Windy = 5,
        Thunderstorms = 6,
        WintryMix = 7,
        Fog = 8,
        Hazy = 11,
        Hail = 12,
        ScatteredShowers = 13,
        ScatteredThunderstorms = 14,
        UnknownPrecipitation = 15,
        LightRain = 16,
        HeavyRain = 17,
        LightSnow = 18,
        HeavySnow = 19,
        LightRainSnow = 20,
        HeavyRainSnow = 21,
        Cloudy = 22,
        Invalid = 255,
    }

    public enum WktStepDuration : byte
    {
        Time = 0,
        Distance = 1,
        HrLessThan = 2,
        HrGreaterThan = 3,
        Calories = 4,
        Open = 5,
        RepeatUntilStepsCmplt = 6,
        RepeatUntilTime = 7,
        RepeatUntilDistance = 8,
        RepeatUntilCalories = 9,
        RepeatUntilHrLessThan = 10,
        RepeatUntilHrGreaterThan = 11,
        RepeatUntilPowerLessThan = 12,
        RepeatUntilPowerGreaterThan = 13,
        PowerLessThan = 14,
        PowerGreaterThan = 15,
        TrainingPeaksTss = 16,
        RepeatUntilPowerLastLapLessThan = 17,
        RepeatUntilMaxPowerLastLapLessThan = 18,
        Power3sLessThan = 19,
        Power10sLessThan = 20,
        Power30sLessThan = 21,
        Power3sGreaterThan = 22,
        Power10sGreaterThan = 23,
        Power30sGreaterThan = 24,
        PowerLapLessThan = 25,
        PowerLapGreaterThan = 26,
        RepeatUntilTrainingPeaksTss = 27,
        RepetitionTime = 28,
        Reps = 29,
        TimeOnly = 31,
        Invalid = 255,
    }

    public enum WktStepTarget : byte
    {
        Speed = 0,
        HeartRate = 1,
        Open = 2,
        Cadence = 3,
        Power = 4,
        Grade = 5,
        Resistance = 6,
        Power3s = 7,
        Power10s = 8,
        Power30s = 9,
        PowerLap = 10,
        SwimStroke = 11,
        SpeedLap = 12,
        HeartRateLap = 13,
        Invalid = 255,
    }

    public enum WorkoutEquipment : byte
    {
        None = 0,
        SwimFins = 1,
        SwimKickboard = 2,
        SwimPaddles = 3,
        SwimPullBuoy = 4,
        SwimSnorkel = 5,
        Invalid = 255,
    }

    // Not in the profile table: names and codes as the program's own ProfileTypes_PoseExerciseNameToPullUpExerciseName.cs lists them.
    public enum PrimaryBenefit : byte
    {
        Z0_None = 0,
        Z1_Recovery = 1,
        Z2_Base = 2,
        Z3_Tempo = 3,
        Z4_Threshold = 4,
        Z5_Vo2Max = 5,
        Z6_Anaerobic = 6,
        Z7_Sprint = 7,
    }
}
