namespace GalroVex.Model.Extensions;

/// <summary>
/// FIT stores positions in semicircles: 2^31 semicircles make 180 degrees.
/// </summary>
public static class SemicircleExtensions
{
    private const double DegreesPerSemicircle = 180.0 / 2147483648.0;

    public static double ToDegrees(this int semicircles) => semicircles * DegreesPerSemicircle;

    public static int ToSemicircles(this double degrees) => (int)Math.Round(degrees / DegreesPerSemicircle);
}
