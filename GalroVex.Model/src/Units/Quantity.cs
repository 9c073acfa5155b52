namespace Units;

/// <summary>
/// A value counted in a unit.
/// </summary>
public sealed record Quantity(double Value, Unit Unit)
{
    public double Meters() => UnitConvert.Convert(Unit, Unit.Meter, Value);

    public double Radians() => UnitConvert.Convert(Unit, Unit.Radian, Value);
}
