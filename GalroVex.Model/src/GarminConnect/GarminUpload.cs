namespace GalroVex.Model.GarminConnect;

/// <summary>What Garmin Connect said happened with an upload.</summary>
public sealed record GarminUpload;
