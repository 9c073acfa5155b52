/*
 * An immutable pair of X and Y coordinates, compared by value.
 */
namespace GalroVex.Data.Thumbnails
{
	public readonly record struct ThumbnailPoint(double X, double Y);
}
