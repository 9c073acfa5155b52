/*
 * Converts between unit text and the Unit enum. The text goes through a case-insensitive table of
 * spellings. The enum side is a switch that writes one canonical spelling. Every spelling
 * MapString writes is also a key in the table, so a unit survives a round trip.
 */
namespace Units;

/// <summary>
/// Maps unit text to <see cref="Unit"/> and back. MapUnit reads what MapString writes and the
/// usual spellings, ignoring case and spaces.
/// </summary>
public static class UnitMapper
{
    /// <summary>
    /// OrdinalIgnoreCase makes "KM", "Km" and "km" one key, so only lowercase spellings are listed.
    /// </summary>
    private static readonly Dictionary<string, Unit> Units = new(StringComparer.OrdinalIgnoreCase)
    {
        ["m"] = Unit.Meter, ["meter"] = Unit.Meter, ["meters"] = Unit.Meter, ["metre"] = Unit.Meter, ["metres"] = Unit.Meter,
        ["km"] = Unit.Kilometer, ["kilometer"] = Unit.Kilometer, ["kilometers"] = Unit.Kilometer, ["kilometre"] = Unit.Kilometer, ["kilometres"] = Unit.Kilometer,
        ["yd"] = Unit.Yard, ["yds"] = Unit.Yard, ["yard"] = Unit.Yard, ["yards"] = Unit.Yard,
        ["mi"] = Unit.Mile, ["mile"] = Unit.Mile, ["miles"] = Unit.Mile,
        ["°"] = Unit.Degree, ["deg"] = Unit.Degree, ["degree"] = Unit.Degree, ["degrees"] = Unit.Degree,
        ["rad"] = Unit.Radian, ["radian"] = Unit.Radian, ["radians"] = Unit.Radian,
        ["m/s"] = Unit.MetersPerSecond, ["mps"] = Unit.MetersPerSecond,
        ["km/h"] = Unit.KilometersPerHour, ["kmh"] = Unit.KilometersPerHour, ["kph"] = Unit.KilometersPerHour,
        ["mph"] = Unit.MilesPerHour, ["mi/h"] = Unit.MilesPerHour,
        ["/km"] = Unit.MinutesPerKilometer, ["min/km"] = Unit.MinutesPerKilometer,
        ["/mi"] = Unit.MinutesPerMile, ["min/mi"] = Unit.MinutesPerMile, ["/mile"] = Unit.MinutesPerMile, ["min/mile"] = Unit.MinutesPerMile,
    };

    /// <summary>
    /// All whitespace is removed before the lookup, inside the text as well as at its ends. " Km /
    /// H " becomes "Km/H", which matches "km/h" and gives KilometersPerHour. Text that still
    /// matches no key throws FormatException, and a null string throws from Where.
    /// </summary>
    public static Unit MapUnit(this string unit) =>
        Units.TryGetValue(string.Concat(unit.Where(c => !char.IsWhiteSpace(c))), out var result)
            ? result
            : throw new FormatException($"'{unit}' is not a known unit.");

    /// <summary>
    /// Writes the shortest spelling. A Unit value with no case here, such as a cast number, throws
    /// ArgumentOutOfRangeException.
    /// </summary>
    public static string MapString(this Unit unit) => unit switch
    {
        Unit.Meter => "m",
        Unit.Kilometer => "km",
        Unit.Yard => "yd",
        Unit.Mile => "mi",
        Unit.Degree => "°",
        Unit.Radian => "rad",
        Unit.MetersPerSecond => "m/s",
        Unit.KilometersPerHour => "km/h",
        Unit.MilesPerHour => "mph",
        Unit.MinutesPerKilometer => "/km",
        Unit.MinutesPerMile => "/mi",
        _ => throw new ArgumentOutOfRangeException(nameof(unit), unit, null),
    };
}
