/*
 * Holds a speed value and its unit and raises property-change notifications through
 * HasProperties.Set. Text containing a colon is read as a pace through ParsedTime, and any other
 * text is read as a number with a unit through ParsedQuantity. Equality and hashing both convert
 * to metres per second, so the same speed in different units compares equal and gives the same
 * hash.
 */
using System;
using Units;
using ReactiveUI;

namespace GalroVex.Model.Workouts;

public class Speed : HasProperties
{
    private double _value;
    private Unit _unit;

    public double Value
    {
        get => _value;
        set => this.Set<double>(ref _value, value, nameof (Value));
    }

    public Unit Unit
    {
        get => _unit;
        set => this.Set(ref _unit, value, nameof (Unit));
    }

    public Speed() { }

    public Speed(Speed other)
        : this(other.Value, other.Unit) { }

    public Speed(double value, Unit unit)
    {
        Value = value;
        Unit = unit;
    }

    /// <summary>
    /// Null or empty text leaves the value at 0 and the unit at its default.
    /// </summary>
    public Speed(string s)
    {
        if (string.IsNullOrEmpty(s))
            return;
        if (s.Contains(':'))
        {
            var parsedTime = new ParsedTime(s);
            Value = parsedTime.Value;
            Unit = parsedTime.Unit.MapUnit();
        }
        else
        {
            var parsedQuantity = new ParsedQuantity(s);
            Value = parsedQuantity.Value;
            Unit = parsedQuantity.Unit.MapUnit();
        }
    }

    public Speed(double value, string unit)
        : this(value, unit.MapUnit()) { }

    public Speed Convert(Unit to) => new(this.Unit.Convert(to, this.Value), to);

    /// <summary>
    /// Two nulls are equal, and a null left side equals only a null right side.
    /// </summary>
    public static bool operator ==(Speed? lhs, Speed? rhs) => lhs is null ? rhs is null : lhs.Equals(rhs);

    public static bool operator !=(Speed? lhs, Speed? rhs) => !(lhs == rhs);

    public override bool Equals(object? obj) => obj is Speed speed && speed.Convert(Unit.MetersPerSecond).Value == this.Convert(Unit.MetersPerSecond).Value;

    public override int GetHashCode() => this.Convert(Unit.MetersPerSecond).Value.GetHashCode();

    public override string ToString() => ToString(false);

    /// <summary>
    /// Pace units print as minutes and seconds. Other units print their value followed by the unit
    /// text.
    /// </summary>
    public string ToString(bool fullPrecision)
    {
        switch (Unit)
        {
            case Unit.MinutesPerKilometer:
            case Unit.MinutesPerMile:
                return $"{MinuteString(Value)}{Unit.MapString()}";
            default:
                if (fullPrecision)
                    return $"{Value}{Unit.MapString()}";
                // At most two decimals are shown, so 12.3456 prints as 12.35.
                return $"{Value:0.##}{Unit.MapString()}";
        }
    }

    /// <summary>
    /// The pace is rounded to whole seconds, so 5.25 becomes 315 seconds and prints as 5:15. An
    /// infinite pace prints as 0:00.
    /// </summary>
    private static string MinuteString(double minutesPerX)
    {
        if (minutesPerX is double.PositiveInfinity or double.NegativeInfinity)
            return "0:00";
        int totalSeconds = (int)Math.Round(minutesPerX * 60.0);
        return $"{totalSeconds / 60}:{totalSeconds % 60:00}";
    }
}
