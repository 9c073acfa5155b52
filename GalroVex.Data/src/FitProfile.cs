using System.Text.RegularExpressions;
using Dynastream.Fit;

namespace GalroVex.Data;

/// <summary>
/// Small, well-documented functions about the FIT profile.
/// </summary>
internal static class FitProfile
{
    /// <summary>
    /// The values of an enum that describe something real
    /// </summary>
    /// <remarks>Skipping "All" and "Invalid"</remarks>
    public static IEnumerable<T> GetValues<T>() where T : struct, Enum =>
        Enum.GetValues<T>().Where(v => Enum.GetName(v) is not ("All" or "Invalid"));

    /// <summary>
    /// A value from <paramref name="parts"/> for which <paramref name="type"/> contains the key, after uppercasing it and stripping
    /// underscores and spaces; the first match wins, so list more specific keys before any shorter key they contain.
    /// <paramref name="fallback"/> when no key matches, and null when <paramref name="type"/> is blank.
    /// </summary>
    public static T? ParseSiteType<T>(string? type, (string Key, T Value)[] parts, T? fallback = null) where T : struct
    {
        // Blank input yields null rather than the fallback, so callers can tell "no type given"
        // from "type not recognised".
        if (string.IsNullOrWhiteSpace(type))
            return null;

        // Keys must already be uppercase with no underscores or spaces, or they can never match;
        // "indoor_cycling" becomes "INDOORCYCLING".
        var value = type.ToUpperInvariant().Replace("_", "").Replace(" ", "");
        // Keys are matched as substrings in array order, so a key listed after a shorter key it
        // contains is never reached. The nullable cast lets FirstOrDefault return null on no
        // match, so the fallback applies even when T's default value is a real value.
        return parts.Where(p => value.Contains(p.Key)).Select(p => (T?)p.Value).FirstOrDefault() ?? fallback;
    }

    /// <summary>
    /// Takes the <typeparamref name="T"/>'s raw value <paramref name="number"/> and makes it into a readable string like "Indoor Cycling"
    /// <example><code>From: indoorCycling To: Indoor Cycling</code></example>
    /// </summary>
    public static string GetName<T>(byte number) where T : struct, Enum => !Enum.IsDefined(typeof(T), number)
        ? $"{number}"
        : Regex.Replace($"{Enum.ToObject(typeof(T), number)}", @"(?<=[a-z])(?=[A-Z])", " ");

    /// <summary>
    /// Takes the <typeparamref name="T"/>'s raw value <paramref name="number"/> and makes it into a profile enum string like "indoor_cycling".
    /// <example><code>From: IndoorCycling To: indoor_cycling</code></example>
    /// </summary>
    public static string GetProfileName<T>(byte number) where T : struct, Enum => !Enum.IsDefined(typeof(T), number)
        ? $"{number}"
        : Regex.Replace($"{Enum.ToObject(typeof(T), number)}", @"(?<=.)(?=[A-Z])", "_").ToLowerInvariant();
}
