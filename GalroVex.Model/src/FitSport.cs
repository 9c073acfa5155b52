/*
 * Wraps the raw FIT sport and sub-sport byte codes in distinct value types.
 */
using GalroVex.Model;

namespace GalroVex.Model;

public readonly record struct FitSport(byte Number);

public readonly record struct FitSubSport(byte Number);
