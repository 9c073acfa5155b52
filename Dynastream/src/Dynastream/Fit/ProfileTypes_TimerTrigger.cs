/*
 * Describes the timer trigger type from the TimerTrigger enum, combining its names, a
 * case-insensitive table (Manual 0, Auto 1, FitnessEquipment 2, Invalid 255 as bytes) and a
 * TryParse fallback.
 */
using System;
using System.Collections.Generic;

namespace Dynastream.Fit
{
    public static partial class ProfileTypes
    {
        private static ProfileTypeInfo CreateTimerTriggerInfo()
        {
            var nameToEnumValue = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
            {
                { "Manual", (byte)0 },
                { "Auto", (byte)1 },
                { "FitnessEquipment", (byte)2 },
                { "Invalid", (byte)255 },
            };

            return new ProfileTypeInfo(isEnum: true, ProfileTypeInfo.GetEnumNames<TimerTrigger>(), nameToEnumValue, (name) => 
            {
                // A boxed TimerTrigger and a boxed byte holding the same number are not equal
                // under object.Equals, so results from this path and from the table differ in
                // type.
                if (Enum.TryParse(name, ignoreCase: true, out TimerTrigger value))
                {
                    return value;
                }
                return null;
            });
        }
    }
}
