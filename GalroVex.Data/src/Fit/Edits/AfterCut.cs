using GalroVex.Data.Fit;
using GalroVex.Model;

namespace GalroVex.Data.Fit.Edits;

/// <summary>What to do at the cut boundary after removing the range.</summary>
public enum AfterCut { Pause, CloseGap }
