/*
 * Describes the switch setting type with the Switch enum's names, a case-insensitive name-to-byte
 * table for Off, On, Auto and Invalid, and an enum parser for other inputs.
 */
using System;
using System.Collections.Generic;

namespace Dynastream.Fit
{
    public static partial class ProfileTypes
    {
        private static ProfileTypeInfo CreateSwitchInfo()
        {
            var nameToEnumValue = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
            {
                { "Off", (byte)0 },
                { "On", (byte)1 },
                { "Auto", (byte)2 },
                { "Invalid", (byte)255 },
            };

            return new ProfileTypeInfo(isEnum: true, ProfileTypeInfo.GetEnumNames<Switch>(), nameToEnumValue, (name) => 
            {
                // For a null or unknown name TryParse returns false, so the lambda returns null
                // instead of throwing.
                if (Enum.TryParse(name, ignoreCase: true, out Switch value))
                {
                    return value;
                }
                return null;
            });
        }
    }
}
