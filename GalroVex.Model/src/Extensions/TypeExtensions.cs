namespace GalroVex.Model.Extensions;

public static class TypeExtensions
{
    // IntTypes is a HashSet for fast lookup of integer types
    static readonly HashSet<Type> IntTypes = [typeof(int), typeof(uint), typeof(short), typeof(ushort), typeof(byte), typeof(sbyte)]; //Don't support Int64 types because expanding to float/double will silently lose percision

    /// <summary>
    /// Only these types count; long and ulong are left out so widening to double keeps every value
    /// exact.
    /// </summary>
    public static bool IsIntlike(this Type type)
    {
        return IntTypes.Contains(type);
    }

    // Cast converts value from one type to another with Convert.ChangeType, targeting the underlying type when TTo is nullable.
    public static TTo? Cast<TFrom, TTo>(this TFrom? value)
    {
        // Null input gives default(TTo), so a nullable target yields null and a value type yields
        // zero.
        if (value == null)
        {
            return default;
        }
        var type = typeof(TTo);
        // if nullable, then T is the Type underneath so we choose T
        var underlyingType = Nullable.GetUnderlyingType(type);
        // Convert.ChangeType cannot target Nullable<T> itself, so int? converts via int.
        if (underlyingType != null)
        {
            type = underlyingType;
        }
        return (TTo)Convert.ChangeType(value, type);
    }
}
