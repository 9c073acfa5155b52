/*
 * Defines the kinds of remediation a validation failure can point to. Three kinds carry no data,
 * and CleanUpData names the SensorField whose data should be cleaned up.
 */
namespace GalroVex.Data.Fit.Validation;

using GalroVex.Data.Fit.Edits;

public abstract record ValidationFailureRemediation
{
    protected ValidationFailureRemediation(ValidationFailureRemediation original)
    {
    }

    protected ValidationFailureRemediation()
    {
    }

    public sealed record Repair : ValidationFailureRemediation;

    public sealed record ChangeSport : ValidationFailureRemediation;

    public sealed record RemoveGaps : ValidationFailureRemediation;

    public sealed record CleanUpData(SensorField Field) : ValidationFailureRemediation;
}
