using GalroVex.Data.Fit;
using GalroVex.Model;

namespace GalroVex.Data.Fit.Edits;

/// <summary>Which sensor channel to interpolate (a record_mesg field set).</summary>
public enum SensorField { HeartRate, Power, Cadence, Speed }
