using System;
using GalroVex.Model;

namespace GalroVex.Data.Thumbnails
{
	/// <summary>A record measurement with only what a thumbnail needs.</summary>
	public readonly record struct ThumbnailSample(DateTime? Time, GeoPoint? Position, double? BeatsPerMinute, double? MetersPerSecond);
}
