/*
 * Renders a list of report entries as tab-indented plain text and counts failures. Each entry
 * gives a header line that starts with its validator's tags in brackets. SDK-backed entries print
 * the SDK's own name, level and status. Other entries map their result to PASSED, SKIPPED, FAILED
 * or WARNING, then print one indented line per sentence. CountFailures adds up individual failure
 * items whose requirement matches, not failed validators.
 */
namespace GalroVex.Data.Fit.Validation;

using System.Text;

public static class ValidationReport
{
    public static string Format(IReadOnlyList<ValidationReportEntry> results)
    {
        var builder = new StringBuilder();

        foreach (var result in results)
        {
            // SDK entries are printed from the raw SDK result and then skip the status mapping
            // below, so only the SDK description appears under them, never the failure sentences.
            if (result.Sdk is { } sdk)
            {
                builder.Append($"{FormatTags(result.Validator)}{sdk.Name} - Level: {FormatUpper(sdk.Level)} Status: {FormatUpper(sdk.Status)}\n");

                if (sdk.Description is { } description)
                {
                    builder.Append($"\t{description}\n");
                }

                continue;
            }

            // Example: a Failed result with an Optional requirement and two failures prints
            // WARNING, then two tab-indented lines. A Skipped result with a null reason prints
            // only the header.
            var (status, sentences) = result.Result switch
            {
                ValidationResult.Skipped skipped => ("SKIPPED", skipped.Reason is { } reason ? new[] { reason } : Array.Empty<string>()),
                ValidationResult.Failed { Requirement: ValidationRequirement.Required } failed => ("FAILED", failed.Failures.Select(failure => failure.Sentence)),
                ValidationResult.Failed { Requirement: var requirement } failed => ("WARNING", failed.Failures.Select(failure => failure.Sentence)),
                _ => ("PASSED", Enumerable.Empty<string>())
            };

            builder.Append($"{FormatTags(result.Validator)}{result.Validator.Name} - Status: {status}\n");

            foreach (var sentence in sentences)
            {
                builder.Append($"\t{sentence}\n");
            }
        }

        return builder.ToString();
    }


    public static int CountFailures(this IEnumerable<ValidationReportEntry> entries, ValidationRequirement requirement)
    {
        // FindFailed yields null for entries that did not fail, and OfType drops those nulls
        // before the sum.
        return CountFailures(entries.Select(entry => entry.FindFailed()).OfType<FailedValidation>(), requirement);
    }

    public static int CountFailures(IEnumerable<FailedValidation> failed, ValidationRequirement requirement)
    {
        // One validator with three failures adds 3 here.
        return failed.Where(f => f.Result.Requirement == requirement).Sum(f => f.Result.Failures.Count);
    }

    static string FormatTags(Validator validator)
    {
        return $"[{ValidationTagText.Format(validator.Tags)}] ";
    }

    static string FormatUpper<T>(T value) where T : Enum
    {
        // The enum member name is uppercased culture-invariantly, so SdkLevel.Required prints as
        // REQUIRED.
        return value.ToString().ToUpperInvariant();
    }
}
