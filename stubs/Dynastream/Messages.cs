// Stands in for the Garmin FIT SDK (Dynastream.Fit): the typed messages the program uses, with the
// accessors it calls. Field numbers, types and scales come from shared/fit-profile/messages.tsv.
using GalroVex.Data.Fit;

#pragma warning disable CS1591

namespace Dynastream.Fit
{
    /// <summary>
    /// Unlike the FIT SDK's LapMesg, this stub also implements the program's ISummaryMesg. Its
    /// FieldDefNum holds only five constants, where the SDK's holds one per profile field, so code
    /// using other SDK lap members will not compile against it.
    /// </summary>
    public class LapMesg : Mesg, ISummaryMesg
    {
        public LapMesg() : base("Lap", MesgNum.Lap)
        {
        }

        public LapMesg(Mesg mesg) : base(mesg)
        {
        }

        public sealed class FieldDefNum
        {
            public const byte TotalTimerTime = 8;
            public const byte TotalCycles = 10;
            public const byte AvgCadence = 17;
            public const byte FirstLengthIndex = 35;
            public const byte SwimStroke = 38;
        }

        public DateTime? GetStartTime() => ToDateTime(GetFieldValue(2));
        public DateTime? GetTimestamp() => ToDateTime(GetFieldValue(253));
        public void SetStartTime(DateTime? value) => SetFieldValue(2, value?.GetTimeStamp());
        public void SetTimestamp(DateTime? value) => SetFieldValue(253, value?.GetTimeStamp());
        public float? GetTotalElapsedTime() => ToFloat(GetFieldValue(7));
        public float? GetTotalTimerTime() => ToFloat(GetFieldValue(8));
        public void SetTotalElapsedTime(float? value) => SetFieldValue(7, value);
        public void SetTotalTimerTime(float? value) => SetFieldValue(8, value);
        public Sport? GetSport() => (Sport?)ToByte(GetFieldValue(25));
        public SubSport? GetSubSport() => (SubSport?)ToByte(GetFieldValue(39));
        public void SetSport(Sport? value) => SetFieldValue(25, (byte?)value);
        public void SetSubSport(SubSport? value) => SetFieldValue(39, (byte?)value);
        public ushort? GetMessageIndex() => ToUShort(GetFieldValue(254));
        public void SetMessageIndex(ushort? value) => SetFieldValue(254, value);
        public void SetEvent(Event? value) => SetFieldValue(0, (byte?)value);
        public void SetEventType(EventType? value) => SetFieldValue(1, (byte?)value);
        public int? GetStartPositionLat() => ToInt(GetFieldValue(3));
        public int? GetStartPositionLong() => ToInt(GetFieldValue(4));
        public int? GetEndPositionLat() => ToInt(GetFieldValue(5));
        public int? GetEndPositionLong() => ToInt(GetFieldValue(6));
        public void SetStartPositionLat(int? value) => SetFieldValue(3, value);
        public void SetStartPositionLong(int? value) => SetFieldValue(4, value);
        public void SetEndPositionLat(int? value) => SetFieldValue(5, value);
        public void SetEndPositionLong(int? value) => SetFieldValue(6, value);
        public float? GetTotalDistance() => ToFloat(GetFieldValue(9));
        public void SetTotalDistance(float? value) => SetFieldValue(9, value);
        public ushort? GetTotalCalories() => ToUShort(GetFieldValue(11));
        public void SetTotalCalories(ushort? value) => SetFieldValue(11, value);
        public byte? GetAvgCadence() => ToByte(GetFieldValue(17));
        public void SetAvgCadence(byte? value) => SetFieldValue(17, value);
        public void SetMaxCadence(byte? value) => SetFieldValue(18, value);
        public void SetAvgFractionalCadence(float? value) => SetFieldValue(80, value);
        public void SetMaxFractionalCadence(float? value) => SetFieldValue(81, value);
        public byte? GetAvgHeartRate() => ToByte(GetFieldValue(15));
        public byte? GetMaxHeartRate() => ToByte(GetFieldValue(16));
        public void SetAvgHeartRate(byte? value) => SetFieldValue(15, value);
        public void SetMaxHeartRate(byte? value) => SetFieldValue(16, value);
        public float? GetMaxSpeed() => ToFloat(GetFieldValue(14));
        public void SetAvgSpeed(float? value) => SetFieldValue(13, value);
        public void SetMaxSpeed(float? value) => SetFieldValue(14, value);
        public float? GetEnhancedMaxSpeed() => ToFloat(GetFieldValue(111));
        public void SetEnhancedAvgSpeed(float? value) => SetFieldValue(110, value);
        public void SetEnhancedMaxSpeed(float? value) => SetFieldValue(111, value);
        public void SetAvgPower(ushort? value) => SetFieldValue(19, value);
        public void SetMaxPower(ushort? value) => SetFieldValue(20, value);
        public ushort? GetFirstLengthIndex() => ToUShort(GetFieldValue(35));
        public void SetFirstLengthIndex(ushort? value) => SetFieldValue(35, value);
        public ushort? GetNumLengths() => ToUShort(GetFieldValue(32));
        public void SetNumLengths(ushort? value) => SetFieldValue(32, value);
        public ushort? GetNumActiveLengths() => ToUShort(GetFieldValue(40));
        public void SetNumActiveLengths(ushort? value) => SetFieldValue(40, value);
        public uint? GetTotalStrokes() => ToUInt(GetFieldValue(10));
        public void SetTotalStrokes(uint? value) => SetFieldValue(10, value);
        public Intensity? GetIntensity() => (Intensity?)ToByte(GetFieldValue(23));
        public void SetIntensity(Intensity? value) => SetFieldValue(23, (byte?)value);
        public LapTrigger? GetLapTrigger() => (LapTrigger?)ToByte(GetFieldValue(24));
        public void SetLapTrigger(LapTrigger? value) => SetFieldValue(24, (byte?)value);
        public void SetSwimStroke(SwimStroke? value) => SetFieldValue(38, (byte?)value);
    }

    /// <summary>
    /// As with LapMesg, the SDK's SessionMesg does not implement ISummaryMesg. This stub's
    /// FieldDefNum and accessors cover only a few session fields, where the SDK has a full
    /// generated set.
    /// </summary>
    public class SessionMesg : Mesg, ISummaryMesg
    {
        public SessionMesg() : base("Session", MesgNum.Session)
        {
        }

        public SessionMesg(Mesg mesg) : base(mesg)
        {
        }

        public sealed class FieldDefNum
        {
            public const byte TotalDistance = 9;
            public const byte TotalCycles = 10;
            public const byte NumLengths = 33;
            public const byte NumActiveLengths = 47;
        }

        public DateTime? GetStartTime() => ToDateTime(GetFieldValue(2));
        public DateTime? GetTimestamp() => ToDateTime(GetFieldValue(253));
        public void SetStartTime(DateTime? value) => SetFieldValue(2, value?.GetTimeStamp());
        public void SetTimestamp(DateTime? value) => SetFieldValue(253, value?.GetTimeStamp());
        public float? GetTotalElapsedTime() => ToFloat(GetFieldValue(7));
        public float? GetTotalTimerTime() => ToFloat(GetFieldValue(8));
        public void SetTotalElapsedTime(float? value) => SetFieldValue(7, value);
        public void SetTotalTimerTime(float? value) => SetFieldValue(8, value);
        public Sport? GetSport() => (Sport?)ToByte(GetFieldValue(5));
        public SubSport? GetSubSport() => (SubSport?)ToByte(GetFieldValue(6));
        public void SetSport(Sport? value) => SetFieldValue(5, (byte?)value);
        public void SetSubSport(SubSport? value) => SetFieldValue(6, (byte?)value);
        public void SetMessageIndex(ushort? value) => SetFieldValue(254, value);
        public void SetEvent(Event? value) => SetFieldValue(0, (byte?)value);
        public void SetEventType(EventType? value) => SetFieldValue(1, (byte?)value);
        public int? GetStartPositionLat() => ToInt(GetFieldValue(3));
        public int? GetStartPositionLong() => ToInt(GetFieldValue(4));
        public int? GetEndPositionLat() => ToInt(GetFieldValue(38));
        public int? GetEndPositionLong() => ToInt(GetFieldValue(39));
        public void SetStartPositionLat(int? value) => SetFieldValue(3, value);
        public void SetStartPositionLong(int? value) => SetFieldValue(4, value);
        public void SetEndPositionLat(int? value) => SetFieldValue(38, value);
        public void SetEndPositionLong(int? value) => SetFieldValue(39, value);
        public float? GetTotalDistance() => ToFloat(GetFieldValue(9));
        public void SetTotalDistance(float? value) => SetFieldValue(9, value);
        public ushort? GetTotalCalories() => ToUShort(GetFieldValue(11));
        public void SetTotalCalories(ushort? value) => SetFieldValue(11, value);
        public ushort? GetFirstLapIndex() => ToUShort(GetFieldValue(25));
        public void SetFirstLapIndex(ushort? value) => SetFieldValue(25, value);
        public ushort? GetNumLaps() => ToUShort(GetFieldValue(26));
        public void SetNumLaps(ushort? value) => SetFieldValue(26, value);
        public float? GetPoolLength() => ToFloat(GetFieldValue(44));
        public void SetPoolLength(float? value) => SetFieldValue(44, value);
        public DisplayMeasure? GetPoolLengthUnit() => (DisplayMeasure?)ToByte(GetFieldValue(46));
        public void SetPoolLengthUnit(DisplayMeasure? value) => SetFieldValue(46, (byte?)value);
        public void SetTrigger(SessionTrigger? value) => SetFieldValue(28, (byte?)value);
    }

    /// <summary>
    /// Only some record fields have accessors here, and there is no FieldDefNum class; the SDK's
    /// generated RecordMesg has both for every profile field.
    /// </summary>
    public class RecordMesg : Mesg
    {
        public RecordMesg() : base("Record", MesgNum.Record)
        {
        }

        public RecordMesg(Mesg mesg) : base(mesg)
        {
        }

        public DateTime? GetTimestamp() => ToDateTime(GetFieldValue(253));
        public void SetTimestamp(DateTime? value) => SetFieldValue(253, value?.GetTimeStamp());
        public int? GetPositionLat() => ToInt(GetFieldValue(0));
        public void SetPositionLat(int? value) => SetFieldValue(0, value);
        public int? GetPositionLong() => ToInt(GetFieldValue(1));
        public void SetPositionLong(int? value) => SetFieldValue(1, value);
        public float? GetAltitude() => ToFloat(GetFieldValue(2));
        public void SetAltitude(float? value) => SetFieldValue(2, value);
        public float? GetEnhancedAltitude() => ToFloat(GetFieldValue(78));
        public void SetEnhancedAltitude(float? value) => SetFieldValue(78, value);
        public byte? GetHeartRate() => ToByte(GetFieldValue(3));
        public void SetHeartRate(byte? value) => SetFieldValue(3, value);
        public byte? GetCadence() => ToByte(GetFieldValue(4));
        public void SetCadence(byte? value) => SetFieldValue(4, value);
        public float? GetFractionalCadence() => ToFloat(GetFieldValue(53));
        public void SetFractionalCadence(float? value) => SetFieldValue(53, value);
        public float? GetDistance() => ToFloat(GetFieldValue(5));
        public void SetDistance(float? value) => SetFieldValue(5, value);
        public float? GetSpeed() => ToFloat(GetFieldValue(6));
        public void SetSpeed(float? value) => SetFieldValue(6, value);
        public float? GetEnhancedSpeed() => ToFloat(GetFieldValue(73));
        public void SetEnhancedSpeed(float? value) => SetFieldValue(73, value);
        public ushort? GetPower() => ToUShort(GetFieldValue(7));
        public void SetPower(ushort? value) => SetFieldValue(7, value);
        public sbyte? GetTemperature() => ToSByte(GetFieldValue(13));
        public void SetTemperature(sbyte? value) => SetFieldValue(13, value);
        public ushort? GetCalories() => ToUShort(GetFieldValue(33));
    }

    public class ActivityMesg : Mesg
    {
        public ActivityMesg() : base("Activity", MesgNum.Activity)
        {
        }

        public ActivityMesg(Mesg mesg) : base(mesg)
        {
        }

        public sealed class FieldDefNum
        {
            public const byte TotalTimerTime = 0;
            public const byte NumSessions = 1;
            public const byte LocalTimestamp = 5;
        }

        public DateTime? GetTimestamp() => ToDateTime(GetFieldValue(253));
        public void SetTimestamp(DateTime? value) => SetFieldValue(253, value?.GetTimeStamp());
        public void SetTotalTimerTime(float? value) => SetFieldValue(0, value);
        public void SetNumSessions(ushort? value) => SetFieldValue(1, value);
        public void SetType(Activity? value) => SetFieldValue(2, (byte?)value);
        public void SetEvent(Event? value) => SetFieldValue(3, (byte?)value);
        public void SetEventType(EventType? value) => SetFieldValue(4, (byte?)value);
        public uint? GetLocalTimestamp() => ToUInt(GetFieldValue(5));
        public void SetLocalTimestamp(uint? value) => SetFieldValue(5, value);
    }

    public class DeveloperDataIdMesg : Mesg
    {
        public DeveloperDataIdMesg() : base("DeveloperDataId", MesgNum.DeveloperDataId)
        {
        }

        public DeveloperDataIdMesg(Mesg mesg) : base(mesg)
        {
        }

        public byte? GetDeveloperDataIndex() => ToByte(GetFieldValue(3));
        public void SetDeveloperDataIndex(byte? value) => SetFieldValue(3, value);
        public int GetNumApplicationId() => GetNumFieldValues(1);
        public byte? GetApplicationId(int index) => ToByte(GetFieldValue(1, index));
        public int GetNumDeveloperId() => GetNumFieldValues(0);
        public byte? GetDeveloperId(int index) => ToByte(GetFieldValue(0, index));
    }

    /// <summary>
    /// The SDK's FieldDescriptionMesg also has a parameterless constructor. This stub can only be
    /// built by copying an existing Mesg, and so can DeviceSettingsMesg, SetMesg, SplitMesg and
    /// SplitSummaryMesg below.
    /// </summary>
    public class FieldDescriptionMesg : Mesg
    {
        public FieldDescriptionMesg(Mesg mesg) : base(mesg)
        {
        }

        public byte? GetDeveloperDataIndex() => ToByte(GetFieldValue(0));
        public void SetDeveloperDataIndex(byte? value) => SetFieldValue(0, value);
        public byte? GetFieldDefinitionNumber() => ToByte(GetFieldValue(1));
    }

    public class DeviceInfoMesg : Mesg
    {
        public DeviceInfoMesg() : base("DeviceInfo", MesgNum.DeviceInfo)
        {
        }

        public DeviceInfoMesg(Mesg mesg) : base(mesg)
        {
        }

        public sealed class FieldDefNum
        {
            public const byte DeviceIndex = 0;
        }

        public DateTime? GetTimestamp() => ToDateTime(GetFieldValue(253));
        public void SetTimestamp(DateTime? value) => SetFieldValue(253, value?.GetTimeStamp());
        public byte? GetDeviceIndex() => ToByte(GetFieldValue(0));
        public void SetDeviceIndex(byte? value) => SetFieldValue(0, value);
        public ushort? GetManufacturer() => ToUShort(GetFieldValue(2));
        public void SetManufacturer(ushort? value) => SetFieldValue(2, value);
        public ushort? GetProduct() => ToUShort(GetFieldValue(4));
        public void SetProduct(ushort? value) => SetFieldValue(4, value);
        public string? GetProductNameAsString() => ToText(GetField(27));
        public void SetProductName(string value) => SetFieldValue(27, value);
        public void SetSerialNumber(uint? value) => SetFieldValue(3, value);
    }

    public class DeviceSettingsMesg : Mesg
    {
        public DeviceSettingsMesg(Mesg mesg) : base(mesg)
        {
        }

        public byte? GetActiveTimeZone() => ToByte(GetFieldValue(0));
        public uint? GetTimeOffset(int index) => ToUInt(GetFieldValue(2, index));
    }

    public class EventMesg : Mesg
    {
        public EventMesg() : base("Event", MesgNum.Event)
        {
        }

        public EventMesg(Mesg mesg) : base(mesg)
        {
        }

        public DateTime? GetTimestamp() => ToDateTime(GetFieldValue(253));
        public void SetTimestamp(DateTime? value) => SetFieldValue(253, value?.GetTimeStamp());
        public Event? GetEvent() => (Event?)ToByte(GetFieldValue(0));
        public void SetEvent(Event? value) => SetFieldValue(0, (byte?)value);
        public EventType? GetEventType() => (EventType?)ToByte(GetFieldValue(1));
        public void SetEventType(EventType? value) => SetFieldValue(1, (byte?)value);
    }

    public class FileIdMesg : Mesg
    {
        public FileIdMesg() : base("FileId", MesgNum.FileId)
        {
        }

        public FileIdMesg(Mesg mesg) : base(mesg)
        {
        }

        public sealed class FieldDefNum
        {
            public const byte Type = 0;
            public const byte Manufacturer = 1;
            public const byte TimeCreated = 4;
        }

        public new File? GetType() => (File?)ToByte(GetFieldValue(0));
        public void SetType(File? value) => SetFieldValue(0, (byte?)value);
        public ushort? GetManufacturer() => ToUShort(GetFieldValue(1));
        public void SetManufacturer(ushort? value) => SetFieldValue(1, value);
        public ushort? GetProduct() => ToUShort(GetFieldValue(2));
        public uint? GetSerialNumber() => ToUInt(GetFieldValue(3));
        public DateTime? GetTimeCreated() => ToDateTime(GetFieldValue(4));
        public void SetTimeCreated(DateTime? value) => SetFieldValue(4, value?.GetTimeStamp());
    }

    public class LengthMesg : Mesg
    {
        public LengthMesg() : base("Length", MesgNum.Length)
        {
        }

        public LengthMesg(Mesg mesg) : base(mesg)
        {
        }

        public sealed class FieldDefNum
        {
            public const byte TotalStrokes = 5;
            public const byte AvgSpeed = 6;
            public const byte SwimStroke = 7;
            public const byte AvgSwimmingCadence = 9;
        }

        public DateTime? GetTimestamp() => ToDateTime(GetFieldValue(253));
        public void SetTimestamp(DateTime? value) => SetFieldValue(253, value?.GetTimeStamp());
        public DateTime? GetStartTime() => ToDateTime(GetFieldValue(2));
        public void SetStartTime(DateTime? value) => SetFieldValue(2, value?.GetTimeStamp());
        public float? GetTotalElapsedTime() => ToFloat(GetFieldValue(3));
        public void SetTotalElapsedTime(float? value) => SetFieldValue(3, value);
        public float? GetTotalTimerTime() => ToFloat(GetFieldValue(4));
        public void SetTotalTimerTime(float? value) => SetFieldValue(4, value);
        public float? GetAvgSpeed() => ToFloat(GetFieldValue(6));
        public void SetAvgSpeed(float? value) => SetFieldValue(6, value);
        public byte? GetAvgSwimmingCadence() => ToByte(GetFieldValue(9));
        public ushort? GetTotalStrokes() => ToUShort(GetFieldValue(5));
        public SwimStroke? GetSwimStroke() => (SwimStroke?)ToByte(GetFieldValue(7));
        public LengthType? GetLengthType() => (LengthType?)ToByte(GetFieldValue(12));
        public void SetLengthType(LengthType? value) => SetFieldValue(12, (byte?)value);
        public ushort? GetMessageIndex() => ToUShort(GetFieldValue(254));
        public void SetMessageIndex(ushort? value) => SetFieldValue(254, value);
        public void SetEvent(Event? value) => SetFieldValue(0, (byte?)value);
        public void SetEventType(EventType? value) => SetFieldValue(1, (byte?)value);
    }

    public class SetMesg : Mesg
    {
        public SetMesg(Mesg mesg) : base(mesg)
        {
        }

        public SetType? GetSetType() => (SetType?)ToByte(GetFieldValue(5));
    }

    public class SplitMesg : Mesg
    {
        public SplitMesg(Mesg mesg) : base(mesg)
        {
        }

        public SplitType? GetSplitType() => (SplitType?)ToByte(GetFieldValue(0));
    }

    public class SplitSummaryMesg : Mesg
    {
        public SplitSummaryMesg(Mesg mesg) : base(mesg)
        {
        }

        public SplitType? GetSplitType() => (SplitType?)ToByte(GetFieldValue(0));
    }

    public class SportMesg : Mesg
    {
        public SportMesg() : base("Sport", MesgNum.Sport)
        {
        }

        public SportMesg(Mesg mesg) : base(mesg)
        {
        }

        public sealed class FieldDefNum
        {
            public const byte Name = 3;
        }

        public Sport? GetSport() => (Sport?)ToByte(GetFieldValue(0));
        public void SetSport(Sport? value) => SetFieldValue(0, (byte?)value);
        public SubSport? GetSubSport() => (SubSport?)ToByte(GetFieldValue(1));
        public void SetSubSport(SubSport? value) => SetFieldValue(1, (byte?)value);
    }

    /// <summary>
    /// This stub only wraps a copied Mesg and has no typed getters or setters and no parameterless
    /// constructor, unlike the SDK's generated class. The same holds for the Hrv, UserProfile,
    /// Workout, WorkoutStep and ZonesTarget stubs below.
    /// </summary>
    public class FileCreatorMesg : Mesg
    {
        public FileCreatorMesg(Mesg mesg) : base(mesg)
        {
        }

    }

    public class HrvMesg : Mesg
    {
        public HrvMesg(Mesg mesg) : base(mesg)
        {
        }

    }

    public class UserProfileMesg : Mesg
    {
        public UserProfileMesg(Mesg mesg) : base(mesg)
        {
        }

    }

    public class WorkoutMesg : Mesg
    {
        public WorkoutMesg(Mesg mesg) : base(mesg)
        {
        }

    }

    public class WorkoutStepMesg : Mesg
    {
        public WorkoutStepMesg(Mesg mesg) : base(mesg)
        {
        }

    }

    public class ZonesTargetMesg : Mesg
    {
        public ZonesTargetMesg(Mesg mesg) : base(mesg)
        {
        }

    }
}
