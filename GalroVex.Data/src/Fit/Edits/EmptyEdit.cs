/*
 * An edit whose Apply ignores all state and returns a newly constructed FitFile.
 */
using Dynastream.Fit;

namespace GalroVex.Data.Fit.Edits;

public class EmptyEdit : IGalroVex
{
    public FitFile Apply() => new();
}
