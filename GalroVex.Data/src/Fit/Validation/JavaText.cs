using System.Text;

namespace GalroVex.Data.Fit.Validation;

/// <summary>
///     Writes numbers and enumeration constants the way the FIT SDK's Java tools write them, so that
///     validation sentences match theirs.
/// </summary>
/// <remarks>
///     This is <em>not</em> C#'s default formatting, which is why it is a separate little module
///     rather than a call to <c>ToString()</c>.
///     <list type="bullet">
///         <item>A whole-valued <c>float</c> gains a <c>.0</c> rather than printing bare.</item>
///         <item>
///             Magnitudes below 0.001 or from 1e7 up are written in scientific notation with the
///             shortest mantissa that reads back to the same value and a bare <c>E</c> exponent,
///             e.g. <c>5.9E-4</c>.
///         </item>
///         <item>
///             An enumeration constant is written in upper case with a <c>_</c> where a word or a
///             number begins.
///         </item>
///     </list>
/// </remarks>
internal static class JavaText
{
    /// <summary>
    ///     Formats a <c>float</c> as Java's <c>Float.toString</c> would.
    /// </summary>
    /// <remarks>
    ///     <list type="table">
    ///         <listheader>
    ///             <term>Value</term>
    ///             <description>Text</description>
    ///         </listheader>
    ///         <item>
    ///             <term><see langword="null" /></term>
    ///             <description><c>null</c></description>
    ///         </item>
    ///         <item>
    ///             <term><c>0f</c></term>
    ///             <description><c>0.0</c></description>
    ///         </item>
    ///         <item>
    ///             <term><c>-0f</c></term>
    ///             <description><c>-0.0</c></description>
    ///         </item>
    ///         <item>
    ///             <term><c>float.NaN</c></term>
    ///             <description><c>NaN</c></description>
    ///         </item>
    ///         <item>
    ///             <term><c>float.PositiveInfinity</c></term>
    ///             <description><c>Infinity</c></description>
    ///         </item>
    ///         <item>
    ///             <term><c>0.00059f</c></term>
    ///             <description><c>5.9E-4</c></description>
    ///         </item>
    ///         <item>
    ///             <term><c>1876.8f</c></term>
    ///             <description><c>1876.8</c></description>
    ///         </item>
    ///     </list>
    /// </remarks>
    public static string FormatFloat(float? value)
    {
        // A missing value prints as the word null, matching how Java concatenates a null reference
        // into text.
        if (!value.HasValue)
        {
            return "null";
        }

        var flt = value.Value;
        switch (flt)
        {
            // A constant pattern of NaN matches a NaN value in C#, even though NaN == NaN is
            // false, so this case does fire.
            case float.NaN:
                {
                    return "NaN";
                }
            case float.PositiveInfinity:
                {
                    return "Infinity";
                }
            case float.NegativeInfinity:
                {
                    return "-Infinity";
                }
            // The constant pattern 0f matches both zeros, so the sign test is what tells 0.0 apart
            // from -0.0; the unguarded case below then only sees negative zero.
            case 0f when !float.IsNegative(flt):
                {
                    return "0.0";
                }
            case 0f:
                {
                    return "-0.0";
                }
        }

        // Widening to double lets the range bounds be compared exactly, without the float rounding
        // of 0.001.
        double magnitude = System.Math.Abs(flt);
        // Inside [0.001, 1e7) the invariant round-trip text is already plain decimal, so only a
        // missing point needs adding: 1876.8f stays 1876.8 and 42f becomes 42.0.
        if (magnitude is >= 0.001 and < 1e7)
        {
            var plain = flt.ToString(System.Globalization.CultureInfo.InvariantCulture);
            return plain.Contains('.', System.StringComparison.Ordinal) ? plain : plain + ".0";
        }

        // Mantissa digit counts 0 through 8 are tried in order, and nine significant digits always
        // read back to the same float, so First never runs out of candidates.
        var candidates = System.Linq.Enumerable.Range(0, 9)
            .Select(n => flt.ToString($"E{n}", System.Globalization.CultureInfo.InvariantCulture));
        var scientific = System.Linq.Enumerable.First(
            candidates,
            s => float.Parse(s, System.Globalization.CultureInfo.InvariantCulture) == flt);
        var e = scientific.IndexOf('E');
        var mantissa = scientific[..e];
        if (mantissa.Contains('.', System.StringComparison.Ordinal))
        {
            // Trailing zeros are trimmed only when there is a point, so a bare digit such as 5 is
            // never shortened.
            mantissa = mantissa.TrimEnd('0');
        }

        // A mantissa left as 5. after trimming becomes 5.0.
        if (mantissa.EndsWith('.'))
        {
            mantissa += "0";
        }

        // The E0 format gives a bare digit with no point, which Java writes as 5.0.
        if (!mantissa.Contains('.', System.StringComparison.Ordinal))
        {
            mantissa += ".0";
        }

        // Parsing the exponent drops the sign on positives and the leading zeros, so +007 becomes
        // 7 and -004 becomes -4, as in 1.0E7 and 5.9E-4.
        var exponent = int.Parse(scientific[(e + 1)..], System.Globalization.CultureInfo.InvariantCulture);
        return $"{mantissa}E{exponent}";
    }

    /// <summary>
    ///     An enumerated value's constant name in the SDK's spelling, from its .NET name.
    /// </summary>
    /// <remarks>
    ///     <c>HrType</c> is <c>HR_TYPE</c> and <c>ScCourseTargetEvaluation</c> is
    ///     <c>SC_COURSE_TARGET_EVALUATION</c>.
    ///     <para>
    ///         A missing value is written <c>null</c>, and a value the enum does not define is
    ///         written <c>INVALID</c>.
    ///     </para>
    /// </remarks>
    public static string FormatEnumName<T>(T? value)
        where T : struct, System.Enum
    {
        if (!value.HasValue)
        {
            return "null";
        }

        // IsDefined is false for a flags combination or a cast number, and such values have no
        // single name to spell.
        if (!System.Enum.IsDefined(value.Value))
        {
            return "INVALID";
        }

        var name = value.ToString();
        var result = new StringBuilder();
        for (var i = 0; i < name.Length; i++)
        {
            var c = name[i];
            // An underscore goes before each capital letter and before the first digit of a run,
            // never at the start: Foo12Bar becomes FOO_12_BAR.
            if (i > 0 && (char.IsUpper(c) || (char.IsDigit(c) && !char.IsDigit(name[i - 1]))))
            {
                result.Append('_');
            }

            result.Append(System.Char.ToUpperInvariant(c));
        }

        return result.ToString();
    }
}
