/*
 * A repair ends in one of three ways: fully repaired, partially repaired with an additive
 * suggestion, or nothing to repair.
 */
namespace GalroVex.Data.Fit;

public abstract record RepairResult
{
    public sealed record Repaired(FitFile Fit, RepairReport Report) : RepairResult;

    public sealed record PartiallyRepaired(FitFile Fit, RepairReport Report, AdditiveRepair Suggestion)
        : RepairResult;

    public sealed record NothingToRepair : RepairResult;
}
