/*
 * Measures haversine great-circle distances between latitude/longitude points given in degrees,
 * and lets a circle test containment and estimate a point on its edge.
 */
using Units;

namespace GalroVex.Model;

public sealed record GeoCircle(GeoPoint Center, Quantity Radius)
{
	public bool Contains(GeoPoint point)
	{
		// The comparison is inclusive, so a point exactly at the radius counts as inside.
		return (Center.GetGreatCircleMeters(point) <= Radius.Meters());
	}

	public GeoPoint FindApproximateEdgePoint(Quantity bearing)
	{
		var meters = Radius.Meters();
		// Arc angle in radians, so 1000 m gives about 1.57e-4.
		var angularDistance = meters / GeoPoint.EarthMeanRadiusMeters;
		// A bearing of 0 moves only north, because cos 0 is 1 and sin 0 is 0.
		var latitude = Center.Latitude + double.RadiansToDegrees(angularDistance * Math.Cos(bearing.Radians()));
		// Dividing by the cosine of the latitude widens the longitude step, because meridians
		// converge away from the equator.
		var longitude = Center.Longitude + 
			double.RadiansToDegrees(angularDistance * Math.Sin(bearing.Radians()) 
				/ Math.Cos(double.DegreesToRadians(Center.Latitude)));
		return new GeoPoint(latitude, longitude);
	}
}
	
public readonly record struct GeoPoint(double Latitude, double Longitude)
{
	public const double EarthMeanRadiusMeters = 6.3710088e+6;

	public double GetGreatCircleMeters(GeoPoint other)
	{
		// Compute great-circle distance of arc
		// https://www.gpsvisualizer.com/calculators
		// https://www.omnicalculator.com/other/latitude-longitude-distance
		var dLat = ToRadians(other.Latitude - Latitude);
		var dLon = ToRadians(other.Longitude - Longitude);
		var a =
			Math.Pow(Math.Sin(dLat / 2), 2) +
			Math.Cos(ToRadians(Latitude)) *
			Math.Cos(ToRadians(other.Latitude)) *
			Math.Pow(Math.Sin(dLon / 2), 2);
		// The clamp keeps rounding from pushing sqrt(a) above 1, which would make Asin return NaN.
		return 2 * EarthMeanRadiusMeters * Math.Asin(Math.Min(1, Math.Sqrt(a)));
	}

	#region Helpers

	static double ToRadians(double degrees)
	{
		return UnitConvert.Convert(Unit.Degree, Unit.Radian, degrees);
	}
	#endregion
}
