/*
 * Pairs a FitFile with a read-only list of Recovery records.
 */
using System.Collections.Generic;
using GalroVex.Data.Fit;

namespace GalroVex.Data.Tracks;

public sealed record FitConversion(FitFile Fit, IReadOnlyList<Model.Recovery> Recoveries);
