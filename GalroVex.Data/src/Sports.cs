/*
 * Wraps FIT Sport values as FitSport objects, turns free-text activity types from sites into a
 * sport, and sorts sports into broad families. ParseSiteType hands the SiteParts keyword table to
 * FitProfile.ParseSiteType and wraps whatever sport that returns. GetName and GetProfileName look
 * up names by the sport's byte number. All is built once, when the type is first used.
 */
using System.Collections.Frozen;
using Dynastream.Fit;
using GalroVex.Model;

namespace GalroVex.Data;

public static class Sports {
    /// <summary>
    /// The FitSport is built from the enum's byte value, so GetName and GetFamily work from that
    /// same number.
    /// </summary>
    public static FitSport Create(Sport sport) {
        return new FitSport((byte)sport);
    }
    
    /// <summary>
    /// Returns null when FitProfile finds no key in the type, so callers choose their own fallback.
    /// </summary>
    public static FitSport? ParseSiteType(string type) {
        if (FitProfile.ParseSiteType(type, SiteParts) is { } s)
            return Create(s);
        return null;
    }
    
    public static string GetName(FitSport sport) {
        return FitProfile.GetName<Sport>(sport.Number);
    }

    public static string? GetProfileName(FitSport sport) {
        return FitProfile.GetProfileName<Sport>(sport.Number);
    }

    /// <summary>
    /// This is an extension on a nullable FitSport, so a missing sport gives Unknown. Any sport not
    /// listed here, such as Rowing, gives Other. For example, EBiking has the number for
    /// Sport.EBiking and falls into Ride.
    /// </summary>
    public static SportFamily GetFamily(this FitSport? sport) {
        return sport?.Number switch {
            (byte)Sport.Cycling => SportFamily.Ride,
            (byte)Sport.EBiking => SportFamily.Ride,

            (byte)Sport.Running => SportFamily.Run,

            (byte)Sport.Walking => SportFamily.Walk,
            (byte)Sport.Hiking => SportFamily.Walk,
            
            (byte)Sport.Swimming => SportFamily.Swim,
            
            null => SportFamily.Unknown,
            _ => SportFamily.Other,
        };
    }

    /// <summary>
    /// Longer keys that contain shorter ones come before them in the array: EBIKE and EMOUNTAINBIKE
    /// before BIK, and WATERSKI, CROSSCOUNTRYSKI and SNOWBOARD before SKI. Several keys are word
    /// stems, such as HIK, CYCL and PADDL.
    /// </summary>
    private static readonly (string Key, Sport Value)[] SiteParts = [
        ("EBIKE", Sport.EBiking),
        ("EMOUNTAINBIKE", Sport.EBiking),
        ("RUN", Sport.Running),
        ("SWIM", Sport.Swimming),
        ("WALK", Sport.Walking),
        ("HIK", Sport.Hiking),
        ("SNOWSHOE", Sport.Snowshoeing),
        ("WATERSKI", Sport.WaterSkiing),
        ("NORDIC", Sport.CrossCountrySkiing),
        ("CROSSCOUNTRYSKI", Sport.CrossCountrySkiing),
        ("SNOWBOARD", Sport.Snowboarding),
        ("SKI", Sport.AlpineSkiing),
        ("STANDUP", Sport.StandUpPaddleboarding),
        ("KAYAK", Sport.Kayaking),
        ("CANOE", Sport.Paddling),
        ("PADDL", Sport.Paddling),
        ("ROW", Sport.Rowing),
        ("RIDE", Sport.Cycling),
        ("CYCL", Sport.Cycling),
        ("BIK", Sport.Cycling),
        ("WINDSURF", Sport.Windsurfing),
        ("KITESURF", Sport.Kitesurfing),
        ("SURF", Sport.Surfing),
        ("SAIL", Sport.Sailing),
        ("BOAT", Sport.Boating),
        ("CLIMB", Sport.RockClimbing),
        ("ICESKAT", Sport.IceSkating),
        ("INLINESKAT", Sport.InlineSkating),
        ("GOLF", Sport.Golf),
        ("SOCCER", Sport.Soccer),
        ("TENNIS", Sport.Tennis),
        ("HIIT", Sport.Hiit),
        ("HIGHINTENSITY", Sport.Hiit),
        ("ELLIPTICAL", Sport.FitnessEquipment),
        ("STAIR", Sport.FitnessEquipment),
        ("STRENGTH", Sport.Training),
        ("WEIGHT", Sport.Training),
        ("WORKOUT", Sport.Training),
        ("TRAINING", Sport.Training),
        ("YOGA", Sport.Training),
        ("CROSSFIT", Sport.Training),
        ("PILATES", Sport.Training)
    ];

    /// <summary>
    /// Sorted by the display name from GetName, not by enum number.
    /// </summary>
    public static IReadOnlyList<FitSport> All { get; } =
        FitProfile.GetValues<Sport>().Select(Create).OrderBy(GetName).ToList();
}
