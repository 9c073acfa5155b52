/*
 * Describes the tire exercise name type as a non-enum type with one real entry, Flip at 0, plus
 * Invalid at 65535, kept in matching number-to-name and name-to-ushort tables.
 */
using System;
using System.Collections.Generic;

namespace Dynastream.Fit
{
    public static partial class ProfileTypes
    {
        private static ProfileTypeInfo CreateTireExerciseNameInfo()
        {
            var enumValueToName = new Dictionary<int, string>
            {
                { 0, "Flip" },
                { 65535, "Invalid" },
            };

            var nameToEnumValue = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
            {
                { "Flip", (ushort)0 },
                { "Invalid", (ushort)65535 },
            };

            // The parser returns null for every name, so only "Flip" and "Invalid", in any casing,
            // map to a value.
            return new ProfileTypeInfo(isEnum: false, enumValueToName, nameToEnumValue, (name) => null);
        }
    }
}
