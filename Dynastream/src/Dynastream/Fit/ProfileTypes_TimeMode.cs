/*
 * Describes the time display mode type from the TimeMode enum, pairing its names with a
 * case-insensitive table of byte codes 0 through 5 plus 255 for Invalid, and an enum parser as
 * fallback.
 */
using System;
using System.Collections.Generic;

namespace Dynastream.Fit
{
    public static partial class ProfileTypes
    {
        private static ProfileTypeInfo CreateTimeModeInfo()
        {
            // Lookups ignore case, so "utc" and "UTC" both give 5.
            var nameToEnumValue = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
            {
                { "Hour12", (byte)0 },
                { "Hour24", (byte)1 },
                { "Military", (byte)2 },
                { "Hour12WithSeconds", (byte)3 },
                { "Hour24WithSeconds", (byte)4 },
                { "Utc", (byte)5 },
                { "Invalid", (byte)255 },
            };

            return new ProfileTypeInfo(isEnum: true, ProfileTypeInfo.GetEnumNames<TimeMode>(), nameToEnumValue, (name) => 
            {
                // TryParse accepts digit strings as well as names, so "3" resolves to
                // Hour12WithSeconds, the same code the table gives for that name.
                if (Enum.TryParse(name, ignoreCase: true, out TimeMode value))
                {
                    return value;
                }
                return null;
            });
        }
    }
}
