/*
 * Pool length in meters or yards, checked by Create into a Result whose error is a message string,
 * and converted to meters for distance totals.
 */
namespace GalroVex.Model.PoolSwims;

using System;
using System.Linq;
using Units;

public readonly record struct PoolLength(double Value, Unit Unit)
{
    public const double Min = 2;
    public const double Max = 100;

    public double Meters => UnitConvert.Convert(Unit, Unit.Meter, Value);

    public static Result<PoolLength, string> Create(double value, Unit unit)
    {
        if (unit is not (Unit.Meter or Unit.Yard))
            return "A pool length is in meters or yards.";
        if (value is < Min or > Max)
            return $"The pool length must be from {Min} to {Max}.";
        if (!HasAtMostTwoDecimals(value))
            return "The pool length can have at most 2 decimals.";
        return new PoolLength(value, unit);
    }

    /// <summary>
    /// Rounds the converted value to 2 decimals but applies none of the unit, range or decimal
    /// checks that Create makes.
    /// </summary>
    public static PoolLength FromMeters(double meters, Unit unit) =>
        new(Math.Round(UnitConvert.Convert(Unit.Meter, unit, meters), 2), unit);

    /// <summary>
    /// Multiplying by Max (100) shifts two decimals left: 25.5 gives 2550 and passes, while 25.125
    /// gives 2512.5 and fails; the 1e-6 tolerance absorbs binary error such as 33.33 * 100.
    /// </summary>
    private static bool HasAtMostTwoDecimals(double value) =>
        Math.Abs(value * Max - Math.Round(value * Max)) <= 1e-6;

    public double GetDistanceMeters(int lengthCount) => lengthCount * Meters;

    public override string ToString() => $"{Value:0.##}{UnitMapper.MapString(Unit)}";
}
