using System.Globalization;
using System.Text.RegularExpressions;

namespace Units;

/// <summary>
/// Splits a time such as a pace "4:30 /km" into minutes (4.5) and its unit text ("/km"). The time
/// is m:ss or h:mm:ss.
/// </summary>
public sealed partial class ParsedTime
{
    /// <summary>The time in minutes.</summary>
    public double Value { get; }

    public string Unit { get; }

    public ParsedTime(string s)
    {
        var match = TimePattern().Match(s);
        if (!match.Success)
            throw new FormatException($"'{s}' is not a time (m:ss or h:mm:ss) followed by a unit.");

        // Each part counts 60 of the next one, so the last part, the seconds, sets the scale.
        double seconds = 0;
        foreach (var part in match.Groups[1].Value.Split(':'))
            seconds = seconds * 60 + double.Parse(part, NumberStyles.Float, CultureInfo.InvariantCulture);
        Value = seconds / 60;
        Unit = match.Groups[2].Value;
    }

    [GeneratedRegex(@"^\s*(\d+(?::\d{1,2}){1,2}(?:\.\d*)?)\s*(.*?)\s*$")]
    private static partial Regex TimePattern();
}
