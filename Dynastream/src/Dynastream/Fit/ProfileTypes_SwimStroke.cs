/*
 * Describes the swim stroke type, backed by the SwimStroke enum, by pairing the enum's names with
 * a case-insensitive table from each name to its byte code and an Enum.TryParse fallback.
 */
using System;
using System.Collections.Generic;

namespace Dynastream.Fit
{
    public static partial class ProfileTypes
    {
        private static ProfileTypeInfo CreateSwimStrokeInfo()
        {
            var nameToEnumValue = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
            {
                { "Freestyle", (byte)0 },
                { "Backstroke", (byte)1 },
                { "Breaststroke", (byte)2 },
                { "Butterfly", (byte)3 },
                { "Drill", (byte)4 },
                { "Mixed", (byte)5 },
                { "Im", (byte)6 },
                { "ImByRound", (byte)7 },
                { "Rimo", (byte)8 },
                { "Invalid", (byte)255 },
            };

            // The fallback returns a boxed SwimStroke, not a byte, and Enum.TryParse also accepts
            // digit strings, so "7" gives ImByRound and "42" gives an unnamed value.
            return new ProfileTypeInfo(isEnum: true, ProfileTypeInfo.GetEnumNames<SwimStroke>(), nameToEnumValue, (name) => 
            {
                if (Enum.TryParse(name, ignoreCase: true, out SwimStroke value))
                {
                    return value;
                }
                return null;
            });
        }
    }
}
