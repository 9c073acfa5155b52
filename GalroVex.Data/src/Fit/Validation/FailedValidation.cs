/*
 * Pairs a validator with the failed result it produced.
 */
namespace GalroVex.Data.Fit.Validation;

public sealed record FailedValidation(Validator Validator, ValidationResult.Failed Result);
