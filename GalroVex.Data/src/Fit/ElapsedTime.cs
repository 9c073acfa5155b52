/*
 * Formats a duration as h:mm:ss from one hour, else m:ss.
 */
namespace GalroVex.Data.Fit;

public static class ElapsedTime
{
    public static string Format(this TimeSpan t) => t.TotalHours >= 1
        ? t.ToString(@"h\:mm\:ss")
        : t.ToString(@"m\:ss");
}
