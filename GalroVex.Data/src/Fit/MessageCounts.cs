namespace GalroVex.Data.Fit;

/// <summary>How many laps, sessions, events and records a file holds.</summary>
public sealed record MessageCounts(int Laps, int Sessions, int Events, int Records);
