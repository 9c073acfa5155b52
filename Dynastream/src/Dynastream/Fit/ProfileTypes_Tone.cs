/*
 * Describes the alert tone type from the Tone enum: byte codes 0 to 3 for Off, Tone, Vibrate and
 * ToneAndVibrate, 255 for Invalid, and an enum parser as fallback.
 */
using System;
using System.Collections.Generic;

namespace Dynastream.Fit
{
    public static partial class ProfileTypes
    {
        private static ProfileTypeInfo CreateToneInfo()
        {
            var nameToEnumValue = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
            {
                { "Off", (byte)0 },
                { "Tone", (byte)1 },
                { "Vibrate", (byte)2 },
                { "ToneAndVibrate", (byte)3 },
                { "Invalid", (byte)255 },
            };

            // Inside this lambda Tone is the enum type, while "Tone" in the table above is only
            // the name of code 1.
            return new ProfileTypeInfo(isEnum: true, ProfileTypeInfo.GetEnumNames<Tone>(), nameToEnumValue, (name) => 
            {
                if (Enum.TryParse(name, ignoreCase: true, out Tone value))
                {
                    return value;
                }
                return null;
            });
        }
    }
}
