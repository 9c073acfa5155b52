/*
 * Holds an optional lower and upper bound and tests values against them; Create returns null when
 * both bounds are absent.
 */
namespace GalroVex.Data;

public sealed record NumberRange
{
    private NumberRange(double? min, double? max)
    {
        Min = min;
        Max = max;
    }

    public double? Min { get; }

    public double? Max { get; }

    public static NumberRange? Create(double? min, double? max)
    {
        if (min is null && max is null)
        {
            return null;
        }

        // Reversed bounds are swapped: Create(5, 2) gives Min 2, Max 5.
        if (min is double minValue && max is double maxValue && minValue > maxValue)
        {
            return new NumberRange(maxValue, minValue);
        }

        return new NumberRange(min, max);
    }

    public bool Contains(double value)
    {
        // The negated comparison also rejects NaN, since NaN >= min is false.
        if (Min is double min && !(value >= min))
        {
            return false;
        }

        if (Max is double max && !(value <= max))
        {
            return false;
        }

        return true;
    }
}
