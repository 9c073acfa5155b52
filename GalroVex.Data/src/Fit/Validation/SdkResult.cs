using GalroVex.Data.Fit;
using GalroVex.Model;

namespace GalroVex.Data.Fit.Validation;

/// <summary>Whether a validation finding is a blocker or informational only.</summary>
public enum SdkLevel { Required, Optional }

/// <summary>Whether an SDK check passed.</summary>
public enum SdkStatus { Passed, Failed, Warning, Skipped }
