/*
 * Holds a distance as a number and a unit. Both properties raise ReactiveUI change notifications,
 * and conversions go through UnitConvert.
 */
namespace GalroVex.Model.Workouts;

using ReactiveUI;
using ReactiveUI.SourceGenerators;
using Units;

public partial class Distance : ReactiveObject
{
    /// <summary>
    /// The distance, measured in <see cref="Unit"/>.
    /// </summary>
    [Reactive]
    public partial double Value { get; set; }

    /// <summary>
    /// The unit of measurement for the distance.
    /// </summary>
    [Reactive]
    public partial Unit Unit { get; set; }

    public Distance()
    {
    }

    public Distance(string s)
    {
        // A null or empty string leaves Value at 0 and Unit at its default.
        if (string.IsNullOrEmpty(s))
        {
            return;
        }

        ParsedQuantity q = new(s);

        Value = q.Value;
        Unit = UnitMapper.MapUnit(q.Unit);
    }

    /// <summary>
    /// Copies the value and unit, so later edits to the copy do not affect the original.
    /// </summary>
    public Distance(Distance other)
    {
        Value = other.Value;
        Unit = other.Unit;
    }

    public Distance(double value, Unit unit)
    {
        Value = value;
        Unit = unit;
    }

    public double Meters() => UnitConvert.Convert(Unit, Unit.Metres, Value);

    public double Miles() => UnitConvert.Convert(Unit, Unit.Mile, Value);

    /// <summary>
    /// Returns a new instance and leaves this one unchanged.
    /// </summary>
    public Distance Convert(Unit to) => new(UnitConvert.Convert(Unit, to, Value), to);

    /// <summary>
    /// Shows at most two decimals: 5.126 becomes "5.13", followed by the mapped unit text.
    /// </summary>
    public override string ToString() => $"{Value:0.##}{UnitMapper.MapString(Unit)}";
}
