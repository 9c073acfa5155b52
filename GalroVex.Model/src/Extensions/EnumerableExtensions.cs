namespace GalroVex.Model.Extensions;

public static class EnumerableExtensions
{
    /// <summary>
    /// Unlike ToDictionary, a repeated key does not throw: the later item replaces the earlier one.
    /// </summary>
    public static Dictionary<TKey, TValue> ToDictionaryAllowDuplicateKeys<TSource, TKey, TValue>(
        this IEnumerable<TSource> source, Func<TSource, TKey> keySelector, Func<TSource, TValue> valueSelector)
        where TKey : notnull
    {
        var result = new Dictionary<TKey, TValue>();
        foreach (var item in source)
        {
            result[keySelector(item)] = valueSelector(item);
        }
        return result;
    }
}
