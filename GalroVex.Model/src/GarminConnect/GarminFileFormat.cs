namespace GalroVex.Model.GarminConnect;

/// <summary>The format of a file uploaded to Garmin Connect.</summary>
public enum GarminFileFormat
{
}
