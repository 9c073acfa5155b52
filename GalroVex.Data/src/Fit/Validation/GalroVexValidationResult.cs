using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace GalroVex.Data.Fit.Validation;

/// <summary>
/// GalroVexValidationResult contains the outcome of checking a fit file for gaps, spikes
/// and missing sensor values.
/// </summary>
public abstract record GalroVexValidationResult
{
    /// <summary>
    /// Only the nested result records can derive from this base, so every result is Passed, Skipped
    /// or Failed.
    /// </summary>
    protected GalroVexValidationResult() { }

    /// <summary>
    /// Declaring this replaces the record's generated copy constructor; derived `with` copies call
    /// it, and there is no base state to copy.
    /// </summary>
    protected GalroVexValidationResult(GalroVexValidationResult original) { }

    /// <summary> The fit file does not contain issues </summary>
    public sealed record Passed : GalroVexValidationResult
    {
    }

    /// <summary> The check could not be run </summary>
    /// <param name="Reason"> Reason for skipping</param>
    public sealed record Skipped(string Reason) : GalroVexValidationResult
    {
    }    
   
    /// <summary>
    /// Problems have been detected in the file
    /// </summary>
    public sealed record Failed(IReadOnlyList<ValidationFailure> Failures)
        : GalroVexValidationResult
    {
    }
}
