/*
 * Formats a time as UTC ISO 8601 text with milliseconds and a Z suffix.
 */
namespace GalroVex.Data.Extensions
{
    public static class DateTimeExtensions
    {
        public static string ToTcx(this DateTime dt) =>
            dt.ToUniversalTime().ToString("yyyy'-'MM'-'dd'T'HH':'mm':'ss'.'fff'Z'");
    }
}
