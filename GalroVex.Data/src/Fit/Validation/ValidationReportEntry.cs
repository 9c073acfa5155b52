/*
 * Pairs a validator with its normalized result. SDK checks also keep their raw SDK result so the
 * report can print it. The private constructor forces creation through the factories, one per
 * validator kind, and each factory turns that kind's raw outcome into a ValidationResult.
 */
namespace GalroVex.Data.Fit.Validation;

using GalroVex.Model;

public sealed record ValidationReportEntry
{
    public Validator Validator { get; }
    public ValidationResult Result { get; }
    public FitSdkValidationResult? Sdk { get; }
    /// <summary>
    /// True only for Failed results of validators whose RejectedBy names an upload site. Passed and
    /// Skipped results never count.
    /// </summary>
    public bool IsSiteTaggedFailure => Validator.RejectedBy != UploadSite.None && Result is ValidationResult.Failed;

    public FailedValidation? FindFailed()
    {
        return Result is not ValidationResult.Failed failed ? null : new FailedValidation(Validator, failed);
    }

    ValidationReportEntry(Validator validator, ValidationResult result, FitSdkValidationResult? sdk)
    {
        Validator = validator;
        Result = result;
        Sdk = sdk;
    }

    public static ValidationReportEntry Skip(Validator validator, string reason)
    {
        return new ValidationReportEntry(validator, new ValidationResult.Skipped(reason), null);
    }

    /// <summary>
    /// Fails when FindIncluded returns any recoveries, and produces exactly one failure item. That
    /// item's sentence is the description, followed by a space and NextStep when NextStep is
    /// present. The requirement comes from the validator.
    /// </summary>
    public static ValidationReportEntry Create(Validator.Decode validator, IReadOnlyList<Recovery> recoveries)
    {
        var included = validator.FindIncluded(recoveries);
        if (included.Count == 0)
        {
            return new(validator, new ValidationResult.Passed(), null);
        }

        var description = validator.Describe(included);
        var sentence = validator.NextStep is { } next ? $"{description} {next}" : description;
        return new(validator, new ValidationResult.Failed(validator.Requirement, new[] { new ValidationFailure(sentence) }), null);
    }

    public static ValidationReportEntry Create(Validator.FitSdk validator, FitSdkValidationResult sdk)
    {
        // The raw sdk result is kept alongside the mapped result because Format prints its level
        // and status directly.
        return new(validator, ValidationResult.From(sdk, validator.Sentence), sdk);
    }

    /// <summary>
    /// A broken site rule is always a Required failure with the validator's fixed sentence.
    /// </summary>
    public static ValidationReportEntry Create(Validator.SiteRule validator, bool isBroken)
    {
        var result = isBroken
            ? new ValidationResult.Failed(ValidationRequirement.Required, new[] { new ValidationFailure(validator.Sentence) })
            : (ValidationResult)new ValidationResult.Passed();
        return new(validator, result, null);
    }

    public static ValidationReportEntry Create(Validator.GalroVex validator, GalroVexValidationResult result)
    {
        // Any failure becomes Optional through ValidationResult.From, so it reports as WARNING.
        return new(validator, ValidationResult.From(result), null);
    }
}
