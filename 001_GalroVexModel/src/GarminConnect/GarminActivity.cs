namespace GalroVex.Model.GarminConnect;

/// <summary>An activity in Garmin Connect's activity list.</summary>
public class GarminActivity
{
}
