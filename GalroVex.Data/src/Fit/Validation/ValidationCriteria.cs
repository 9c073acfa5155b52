using System;

namespace GalroVex.Data.Fit.Validation;

/// <summary>
/// Validation status for provider rules and aggregate criteria.
/// </summary>
[Flags]
public enum ValidationTag
{
    /// <summary>
    /// Flags, so one value can mark several providers at once; None means no tag.
    /// </summary>
    None = 0,
    GarminConnect = 1 << 0,
    Strava = 1 << 1,
    FitSdk = 1 << 2,
    GalroVex = 1 << 3,
}

/// <summary>Whether a rule must pass before upload allows Yes.</summary>
public enum ValidationRequirement { Required, Optional }

/// <summary>Target upload sites.</summary>
[Flags]
public enum UploadSite
{
    /// <summary>
    /// Sites combine as flags, so one upload can target both; None targets none.
    /// </summary>
    None = 0,
    GarminConnect = 1 << 0,
    Strava = 1 << 1,
}
