/*
 * Orders mixed field values: nulls first, then numbers by value, then same-type comparables, then
 * culture-aware text.
 */
using System.Collections;

namespace GalroVex.Data.Fit
{
    public sealed class FieldValueComparer : IComparer<object?>
    {
        public static FieldValueComparer Instance { get; } = new FieldValueComparer();

        private FieldValueComparer() { }

        public int Compare(object? x, object? y)
        {
            if (x is null && y is null)
                return 0;
            if (x is null)
                return -1;
            if (y is null)
                return 1;

            return CompareValues(x, y);
        }

        private static int CompareValues(object x, object y)
        {
            double? xNumber = ToNumber(x);
            double? yNumber = ToNumber(y);

            if (xNumber is double xn && yNumber is double yn)
                return xn.CompareTo(yn);
            // A number sorts before any non-number, e.g. 5 before "abc".
            if (xNumber is not null)
                return -1;
            if (yNumber is not null)
                return 1;

            // Two values of the same type use their own ordering, e.g. two DateTimes; mixed types
            // fall back to comparing their string forms.
            if (x.GetType() == y.GetType() && x is IComparable comparable)
                return comparable.CompareTo(y);

            return string.Compare($"{x}", $"{y}", StringComparison.CurrentCulture);
        }

        /// <summary>
        /// Widens each built-in numeric type to double, so an int 3 and a float 2.5 compare as 3
        /// &gt; 2.5; decimal needs an explicit cast.
        /// </summary>
        private static double? ToNumber(object? value) => value switch
        {
            byte n => n,
            sbyte n => n,
            short n => n,
            ushort n => n,
            int n => n,
            uint n => n,
            long n => n,
            ulong n => n,
            float n => n,
            double n => n,
            decimal n => (double)n,
            _ => null,
        };
    }
}
