namespace GalroVex.Model.Extensions;

public static class ListExtensions
{
    /// <summary>
    /// Sorts the list in place and returns the same list, so calls can be chained.
    /// </summary>
    public static List<T> Sorted<T>(this List<T> list, Comparison<T> comparison)
    {
        list.Sort(comparison);
        return list;
    }
}
