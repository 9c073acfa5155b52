using System;
using System.Collections.Generic;

namespace Dynastream.Fit
{
    /// <summary>
    /// What the profile knows about one FIT type: whether a CLR enum stands behind it, its
    /// value-to-name table, its case-insensitive name-to-value table (values boxed with the
    /// field's width) and a parser from text to the enum value (null when there is none).
    /// </summary>
    public class ProfileTypeInfo
    {
        public ProfileTypeInfo(bool isEnum, Dictionary<int, string> valueNames, Dictionary<string, object> nameValues, Func<string, object?> stringToEnum)
            : this(isEnum, names: valueNames, values: nameValues, parse: stringToEnum)
        {
        }

        public ProfileTypeInfo(bool isEnum, IReadOnlyDictionary<int, string> names, IReadOnlyDictionary<string, object> values, Func<string, object?> parse)
        {
            IsEnum = isEnum;
            ValueNames = names;
            NameValues = values;
            StringToEnum = parse;
        }

        public bool IsEnum { get; }
        public IReadOnlyDictionary<int, string> ValueNames { get; }
        public IReadOnlyDictionary<string, object> NameValues { get; }
        public Func<string, object?> StringToEnum { get; }

        /// <summary>
        /// Value-to-name table of an enum; where two names share a value the later one wins.
        /// </summary>
        public static Dictionary<int, string> GetEnumNames<T>() where T : struct, Enum
        {
            var names = new Dictionary<int, string>();
            foreach (var value in Enum.GetValues<T>())
            {
                names[Convert.ToInt32(value)] = value.ToString();
            }
            return names;
        }
    }
}
