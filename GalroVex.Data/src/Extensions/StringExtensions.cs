namespace GalroVex.Data.Extensions
{
    public static class StringExtensions
    {
        /// <summary>
        /// Convert a string into some other type without having to pass a culture.
        /// </summary>
        public static T As<T>(this string? value)
        {
            Type t = typeof(T);
            // Strips Nullable so int? converts as int; a null string gives default, which is null
            // for int?.
            t = Nullable.GetUnderlyingType(t) ?? t;

            // ChangeType uses the invariant culture, so decimal separators do not depend on the
            // host's settings.
            return value == null ? default! : (T)Convert.ChangeType(value, t, System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
