namespace Units;

/// <summary>
/// Converts between units of one kind: lengths, angles, or speeds and paces.
/// </summary>
public static class UnitConvert
{
    /// <summary>
    /// A pace is the inverse of a speed, so a pace of 0 gives an infinite speed and a speed of 0
    /// an infinite pace.
    /// </summary>
    public static double Convert(this Unit from, Unit to, double value)
    {
        if (from == to)
            return value;
        if (KindOf(from) != KindOf(to))
            throw new ArgumentException($"Cannot convert {from} to {to}.");

        return FromBase(to, ToBase(from, value));
    }

    private enum Kind { Length, Angle, Speed }

    private static Kind KindOf(Unit unit) => unit switch
    {
        Unit.Meter or Unit.Kilometer or Unit.Yard or Unit.Mile => Kind.Length,
        Unit.Degree or Unit.Radian => Kind.Angle,
        _ => Kind.Speed,
    };

    /// <summary>Meters, radians or meters per second.</summary>
    private static double ToBase(Unit unit, double value) => unit switch
    {
        Unit.MinutesPerKilometer => 1000 / (value * 60),
        Unit.MinutesPerMile => MetersPerMile / (value * 60),
        _ => value * Factor(unit),
    };

    private static double FromBase(Unit unit, double value) => unit switch
    {
        Unit.MinutesPerKilometer => 1000 / (value * 60),
        Unit.MinutesPerMile => MetersPerMile / (value * 60),
        _ => value / Factor(unit),
    };

    private const double MetersPerMile = 1609.344;

    private static double Factor(Unit unit) => unit switch
    {
        Unit.Meter => 1,
        Unit.Kilometer => 1000,
        Unit.Yard => 0.9144,
        Unit.Mile => MetersPerMile,
        Unit.Degree => Math.PI / 180,
        Unit.Radian => 1,
        Unit.MetersPerSecond => 1,
        Unit.KilometersPerHour => 1000.0 / 3600,
        Unit.MilesPerHour => MetersPerMile / 3600,
        _ => throw new ArgumentOutOfRangeException(nameof(unit), unit, null),
    };
}
