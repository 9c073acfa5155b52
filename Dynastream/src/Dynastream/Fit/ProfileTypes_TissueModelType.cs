/*
 * Describes the tissue model type from the TissueModelType enum, which has one named model, Zhl16c
 * at byte 0, alongside Invalid at 255.
 */
using System;
using System.Collections.Generic;

namespace Dynastream.Fit
{
    public static partial class ProfileTypes
    {
        private static ProfileTypeInfo CreateTissueModelTypeInfo()
        {
            var nameToEnumValue = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
            {
                { "Zhl16c", (byte)0 },
                { "Invalid", (byte)255 },
            };

            return new ProfileTypeInfo(isEnum: true, ProfileTypeInfo.GetEnumNames<TissueModelType>(), nameToEnumValue, (name) => 
            {
                // Digit strings also parse, so "5" gives an unnamed TissueModelType 5 rather than
                // null.
                if (Enum.TryParse(name, ignoreCase: true, out TissueModelType value))
                {
                    return value;
                }
                return null;
            });
        }
    }
}
