using GalroVex.Data.Fit.Edits;

namespace GalroVex.Data.Fit.Validation;

/// <summary>
///     One problem a validation found in a file.
/// </summary>
/// <param name="Sentence">The one-line description.</param>
/// <param name="Detail">The description with the exact values that failed.</param>
/// <param name="TimeRange">
///     The time range this failure is about, when it is about one.
/// </param>
public sealed record ValidationFailure(string Sentence, string Detail = "", TimeRange? TimeRange = null);
