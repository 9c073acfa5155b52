using System.Globalization;
using System.Text.RegularExpressions;

namespace Units;

/// <summary>
/// Splits text such as "5 km", "25m" or "3.5 m/s" into its number and its unit text. The number
/// uses a dot for decimals; the unit text is left for <see cref="UnitMapper.MapUnit"/>.
/// </summary>
public sealed partial class ParsedQuantity
{
    public double Value { get; }

    public string Unit { get; }

    public ParsedQuantity(string s)
    {
        var match = QuantityPattern().Match(s);
        if (!match.Success)
            throw new FormatException($"'{s}' is not a number followed by a unit.");

        Value = double.Parse(match.Groups[1].Value, NumberStyles.Float, CultureInfo.InvariantCulture);
        Unit = match.Groups[2].Value;
    }

    [GeneratedRegex(@"^\s*([-+]?(?:\d+(?:\.\d*)?|\.\d+)(?:[eE][-+]?\d+)?)\s*(.*?)\s*$")]
    private static partial Regex QuantityPattern();
}
