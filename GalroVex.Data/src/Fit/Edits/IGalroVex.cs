using GalroVex.Model;

namespace GalroVex.Data.Fit.Edits;

/// <summary> Per-session modifier that applies to Message.Field/Message.Override etc. directly</summary>
public interface IGalroVex
{
    /// <summary>
    /// Returns the edited FIT file; each edit works on one session.
    /// </summary>
    FitFile Apply();
}
