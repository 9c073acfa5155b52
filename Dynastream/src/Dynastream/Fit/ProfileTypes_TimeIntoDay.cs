/*
 * Describes the time-into-day type, which has no named values apart from Invalid, so it is built
 * as a non-enum type with an empty number-to-name table.
 */
using System;
using System.Collections.Generic;

namespace Dynastream.Fit
{
    public static partial class ProfileTypes
    {
        private static ProfileTypeInfo CreateTimeIntoDayInfo()
        {
            var enumValueToName = new Dictionary<int, string>();

            // Invalid is a boxed uint 0xFFFFFFFF (4294967295, the largest uint), so this type's
            // values are 32-bit, unlike the byte and ushort types beside it.
            var nameToEnumValue = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
            {
                { "Invalid", (uint)0xFFFFFFFF },
            };

            return new ProfileTypeInfo(isEnum: false, enumValueToName, nameToEnumValue, (name) => null);
        }
    }
}
