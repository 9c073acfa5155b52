/*
 * Finds which decode validations failed, given the recoveries made while parsing a file. It also
 * turns those recoveries into user-facing sentences about skipped corrupt bytes, replaced
 * timestamps and left-out untimed points. Each describer adds up the Count of its own recovery
 * kind.
 */
using GalroVex.Model;

namespace GalroVex.Data.Fit.Validation;

public static class DecodeValidator
{
    /// <summary>The catalog's validations the file fails, in the order they appear there.</summary>
    public static IReadOnlyList<FailedValidation> FindFailures(IReadOnlyList<Recovery> recoveries) =>
        ValidationCatalog.DecodeValidations
            .Select(validation => ValidationReportEntry.Create(validation, recoveries).FindFailed())
            .OfType<FailedValidation>()
            .ToList();

    /// <summary>What GalroVex left out, or adjusted, to make the file parse.</summary>
    public static string DescribeCorruptData(IReadOnlyList<Recovery> recoveries)
    {
        var skipped = recoveries.OfType<Recovery.CorruptBytesSkipped>().ToList();
        var dropped = skipped.Sum(s => s.Count);
        // Cases are tried in order: no skipped-bytes recovery gives a generic sentence, a total of
        // 1 byte is singular, one place gives the byte total, and otherwise it names both, e.g. 7
        // bytes in 3 places.
        return skipped.Count switch
        {
            0 => "GalroVex left out corrupt data.",
            _ when dropped is 1 => "GalroVex skipped 1 byte of corrupt data.",
            1 => $"GalroVex skipped {dropped} bytes of corrupt data.",
            _ => $"GalroVex skipped {dropped} bytes of corrupt data in {skipped.Count} places.",
        };
    }

    /// <summary>Which impossible timestamps were moved to make the file parse.</summary>
    public static string DescribeTimestamps(IReadOnlyList<Recovery> recoveries)
    {
        var replaced = recoveries.OfType<Recovery.TimestampsReplaced>().Sum(r => r.Count);
        // Only exactly 1 is singular, so zero, including when there is no such recovery, reads "0
        // timestamps were impossible".
        return replaced is 1
            ? "1 timestamp was impossible. GalroVex moved it to follow the time before it."
            : $"{replaced} timestamps were impossible. GalroVex moved them to follow the time before them.";
    }

    /// <summary>
    /// Counts the same way as DescribeTimestamps, but for points left out because they have no
    /// time.
    /// </summary>
    public static string DescribeUntimedPoints(IReadOnlyList<Recovery> recoveries)
    {
        var dropped = recoveries.OfType<Recovery.UntimedPointsLeftOut>().Sum(r => r.Count);
        return dropped is 1
            ? "1 point does not have a time. GalroVex left it out."
            : $"{dropped} points do not have a time. GalroVex left them out.";
    }
}
