/*
 * Describes the tap sensitivity type from the TapSensitivity enum, using byte codes where High is
 * 0, Medium 1, Low 2 and Invalid 255.
 */
using System;
using System.Collections.Generic;

namespace Dynastream.Fit
{
    public static partial class ProfileTypes
    {
        private static ProfileTypeInfo CreateTapSensitivityInfo()
        {
            var nameToEnumValue = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
            {
                { "High", (byte)0 },
                { "Medium", (byte)1 },
                { "Low", (byte)2 },
                { "Invalid", (byte)255 },
            };

            // As in the other enum-backed factories, the enum's own names take the place of the
            // hand-written number-to-name table, and isEnum is true.
            return new ProfileTypeInfo(isEnum: true, ProfileTypeInfo.GetEnumNames<TapSensitivity>(), nameToEnumValue, (name) => 
            {
                if (Enum.TryParse(name, ignoreCase: true, out TapSensitivity value))
                {
                    return value;
                }
                return null;
            });
        }
    }
}
