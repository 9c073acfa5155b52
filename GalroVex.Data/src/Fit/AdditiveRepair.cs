/*
 * Pairs a repaired FIT file with the report describing that repair.
 */
namespace GalroVex.Data.Fit;

public sealed record AdditiveRepair(FitFile Fit, RepairReport Report);
