namespace Units;

/// <summary>
/// Units of length, angle and speed. Meter, Meters and Metres are one unit under the three
/// spellings the code uses.
/// </summary>
public enum Unit
{
    Meter,
    Meters = Meter,
    Metres = Meter,
    Kilometer,
    Yard,
    Mile,
    Degree,
    Radian,
    MetersPerSecond,
    KilometersPerHour,
    MilesPerHour,
    /// <summary>A pace: minutes taken for one kilometer.</summary>
    MinutesPerKilometer,
    /// <summary>A pace: minutes taken for one mile.</summary>
    MinutesPerMile,
}
