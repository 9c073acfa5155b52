namespace GalroVex.Model.GarminConnect;

/// <summary>A cookie as Garmin Connect's JSON gives it.</summary>
public class GarminCookie
{
}
