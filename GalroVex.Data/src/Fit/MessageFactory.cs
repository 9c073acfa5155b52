/*
 * Wraps a decoded generic FIT message in the typed class for its global message number, so callers
 * can use typed accessors on it. One table drives both lookups. Each row gives a number, its class
 * and a constructor. CreateByNum goes from number to constructor and is used by Create. MesgNums
 * goes the other way, from class to number. Numbers missing from the table fall through unchanged.
 */
using Dynastream.Fit;

namespace GalroVex.Data.Fit;

/// <summary>Turns a decoded generic message into the typed message class of its global number.</summary>
public static class MessageFactory
{
    /// <summary>
    /// Each number and each type may appear only once: ToDictionary throws on a duplicate key while
    /// the class is being initialised, and then every use of the class fails.
    /// </summary>
    private static readonly (ushort Num, Type Type, Func<Mesg, Mesg> Create)[] Typed =
    [
        (MesgNum.FileId, typeof(FileIdMesg), m => new FileIdMesg(m)),
        (MesgNum.FileCreator, typeof(FileCreatorMesg), m => new FileCreatorMesg(m)),
        (MesgNum.DeviceSettings, typeof(DeviceSettingsMesg), m => new DeviceSettingsMesg(m)),
        (MesgNum.UserProfile, typeof(UserProfileMesg), m => new UserProfileMesg(m)),
        (MesgNum.ZonesTarget, typeof(ZonesTargetMesg), m => new ZonesTargetMesg(m)),
        (MesgNum.Sport, typeof(SportMesg), m => new SportMesg(m)),
        (MesgNum.Session, typeof(SessionMesg), m => new SessionMesg(m)),
        (MesgNum.Lap, typeof(LapMesg), m => new LapMesg(m)),
        (MesgNum.Record, typeof(RecordMesg), m => new RecordMesg(m)),
        (MesgNum.Event, typeof(EventMesg), m => new EventMesg(m)),
        (MesgNum.DeviceInfo, typeof(DeviceInfoMesg), m => new DeviceInfoMesg(m)),
        (MesgNum.Workout, typeof(WorkoutMesg), m => new WorkoutMesg(m)),
        (MesgNum.WorkoutStep, typeof(WorkoutStepMesg), m => new WorkoutStepMesg(m)),
        (MesgNum.Activity, typeof(ActivityMesg), m => new ActivityMesg(m)),
        (MesgNum.Hrv, typeof(HrvMesg), m => new HrvMesg(m)),
        (MesgNum.Length, typeof(LengthMesg), m => new LengthMesg(m)),
        (MesgNum.Set, typeof(SetMesg), m => new SetMesg(m)),
        (MesgNum.Split, typeof(SplitMesg), m => new SplitMesg(m)),
        (MesgNum.SplitSummary, typeof(SplitSummaryMesg), m => new SplitSummaryMesg(m)),
        (MesgNum.FieldDescription, typeof(FieldDescriptionMesg), m => new FieldDescriptionMesg(m)),
        (MesgNum.DeveloperDataId, typeof(DeveloperDataIdMesg), m => new DeveloperDataIdMesg(m)),
    ];

    /// <summary>
    /// Create looks up this map. For example, a message whose Num is MesgNum.Lap gets new
    /// LapMesg(m). An unlisted number returns the same instance, not a copy.
    /// </summary>
    private static readonly Dictionary<ushort, Func<Mesg, Mesg>> CreateByNum = Typed.ToDictionary(t => t.Num, t => t.Create);

    /// <summary>The global message number of each typed message class.</summary>
    public static IReadOnlyDictionary<Type, ushort> MesgNums { get; } = Typed.ToDictionary(t => t.Type, t => t.Num);

    /// <summary>
    /// A typed copy of <paramref name="mesg"/> when its number has a typed class; otherwise the
    /// message itself.
    /// </summary>
    public static Mesg Create(Mesg mesg) =>
        CreateByNum.TryGetValue(mesg.Num, out var create) ? create(mesg) : mesg;
}
