/*
 * Holds one SDK check's outcome: its name, level, status and an optional description.
 */
namespace GalroVex.Data.Fit.Validation;

public sealed record FitSdkValidationResult(string Name, SdkLevel Level, SdkStatus Status, string? Description = null);
