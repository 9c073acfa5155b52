/*
 * Does for FIT SubSport what Sports does for Sport: it wraps values, parses site types through its
 * own keyword table, and looks up names. It also lists which sub sports to offer for a given
 * sport. FromSport builds that list from a shared set that every sport gets, plus an optional set
 * for that sport alone.
 */
using System.Collections.Frozen;
using Dynastream.Fit;
using GalroVex.Model;

namespace GalroVex.Data;

public static class SubSports {
    /// <summary>
    /// Kept in FitProfile's value order, unlike Sports.All, which is sorted by name.
    /// </summary>
    public static IReadOnlyList<FitSubSport> All { get; } =
        FitProfile.GetValues<SubSport>().Select(Create).ToList();

    /// <summary>
    /// Generic returns every sub sport. Any other sport gets AnySport first, then its own entries
    /// from BySport. A sport that has no BySport entry gets AnySport alone. For Running, the list
    /// is AnySport's 19 entries followed by its 5 running entries.
    /// </summary>
    public static IReadOnlyList<SubSport> FromSport(Sport sport) {
        if (sport == Sport.Generic)
            return FitProfile.GetValues<SubSport>().ToList();
        return [..AnySport, ..BySport.GetValueOrDefault(sport, [])];
    }

    public static FitSubSport Create(SubSport subSport) {
        return new FitSubSport((byte)subSport);
    }
    
    /// <summary>
    /// Returns null when no key matches the type.
    /// </summary>
    public static FitSubSport? ParseSiteType(string type) {
        if (FitProfile.ParseSiteType(type, SiteParts) is { } s)
            return Create(s);
        return null;
    }
    
    public static string GetName(FitSubSport subSport) {
        return FitProfile.GetName<SubSport>(subSport.Number);
    }
    
    public static string? GetProfileName(FitSubSport subSport) {
        return FitProfile.GetProfileName<SubSport>(subSport.Number);
    }

    /// <summary>
    /// Keys are upper case, like the sport keys: FitProfile.ParseSiteType matches them against the
    /// upper-cased type.
    /// </summary>
    private static readonly (string Key, SubSport Value)[] SiteParts = [
        ("ENDURO", SubSport.Mountain),
        ("INDOORCYCLING", SubSport.IndoorCycling),
        ("MOUNTAINBIKE", SubSport.Mountain),
        ("TRAINING", SubSport.CardioTraining),
        ("TRAINER", SubSport.Treadmill)
    ];

    /// <summary>
    /// These are offered for every sport except Generic, which gets the full list.
    /// </summary>
    private static readonly SubSport[] AnySport = [
        SubSport.CasualWalking,
        SubSport.SpeedWalking,
        SubSport.IndoorWalking,
        SubSport.IndoorCycling,
        SubSport.IndoorRunning,
        SubSport.Street,
        SubSport.Treadmill,
        SubSport.Track,
        SubSport.Trail,
        SubSport.Ultra,
        SubSport.VirtualActivity,
        SubSport.EBikeFitness,
        SubSport.EBikeMountain,
        SubSport.Generic,
        SubSport.Spin,
        SubSport.Mountain,
        SubSport.Road,
        SubSport.Challenge,
        SubSport.CardioTraining
    ];

    /// <summary>
    /// Only Running and Walking have entries of their own.
    /// </summary>
    private static readonly Dictionary<Sport, SubSport[]> BySport = new() {
        [Sport.Running] = [
            SubSport.IndoorRunning,
            SubSport.Treadmill,
            SubSport.Track,
            SubSport.Trail,
            SubSport.Ultra
        ],
        [Sport.Walking] = [
            SubSport.CasualWalking,
            SubSport.SpeedWalking,
            SubSport.IndoorWalking
        ]
    };
}
