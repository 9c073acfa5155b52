/*
 * The normalized outcome shared by all validator kinds: Passed, Skipped with an optional reason,
 * or Failed with a requirement and a list of failures. The From overloads translate SDK and
 * GalroVex results into this shape.
 */
namespace GalroVex.Data.Fit.Validation;

public abstract record ValidationResult
{
    protected ValidationResult(ValidationResult original)
    {
    }

    protected ValidationResult()
    {
    }

    public static ValidationResult From(FitSdkValidationResult result, string sentence)
    {
        // Status is checked first. A failed SDK check is Required only at SdkLevel.Required. Every
        // other combination, including Failed at any other level, becomes an Optional failure that
        // carries the SDK description.
        return (result.Status, result.Level) switch
        {
            (SdkStatus.Passed, _) => new Passed(),
            (SdkStatus.Skipped, _) => new Skipped(result.Description),
            (SdkStatus.Failed, SdkLevel.Required) => new Failed(ValidationRequirement.Required, new[] { new ValidationFailure(sentence, result.Description) }),
            _ => new Failed(ValidationRequirement.Optional, new[] { new ValidationFailure(sentence, result.Description) })
        };
    }

    public static ValidationResult From(GalroVexValidationResult result)
    {
        // GalroVex failures are always Optional, so they never add to a Required count. An
        // unrecognized subtype throws ArgumentOutOfRangeException.
        return result switch
        {
            GalroVexValidationResult.Passed => new Passed(),
            GalroVexValidationResult.Skipped skipped => new Skipped(skipped.Reason),
            GalroVexValidationResult.Failed failed => new Failed(ValidationRequirement.Optional, failed.Failures),
            _ => throw new ArgumentOutOfRangeException(nameof(result))
        };
    }

    public sealed record Passed : ValidationResult;

    public sealed record Skipped(string? Reason) : ValidationResult;

    public sealed record Failed(
        ValidationRequirement Requirement,
        IReadOnlyList<ValidationFailure> Failures) : ValidationResult;
}
