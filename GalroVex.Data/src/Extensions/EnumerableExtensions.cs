/*
 * Filters a sequence of objects to those of type T, dropping nulls.
 */
namespace GalroVex.Data.Extensions
{
    public static class EnumerableExtensions
    {
        public static IEnumerable<T> All<T>(this IEnumerable<object?> enumerable) =>
            enumerable.Where(elem => elem is T).Cast<T>();
    }
}
