/*
 * Describes the user local id type as a non-enum type whose named entries are range bounds
 * (LocalMin 0 to LocalMax 15, StationaryMin 16 to StationaryMax 255, PortableMin 256 to
 * PortableMax 65534) plus Invalid at 65535.
 */
using System;
using System.Collections.Generic;

namespace Dynastream.Fit
{
    public static partial class ProfileTypes
    {
        private static ProfileTypeInfo CreateUserLocalIdInfo()
        {
            // Only the bounds have names, and each range starts one past the previous end (15 then
            // 16, 255 then 256), so a value such as 100 inside the Stationary range has no entry
            // in either table.
            var enumValueToName = new Dictionary<int, string>
            {
                { 0, "LocalMin" },
                { 15, "LocalMax" },
                { 16, "StationaryMin" },
                { 255, "StationaryMax" },
                { 256, "PortableMin" },
                { 65534, "PortableMax" },
                { 65535, "Invalid" },
            };

            var nameToEnumValue = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
            {
                { "LocalMin", (ushort)0 },
                { "LocalMax", (ushort)15 },
                { "StationaryMin", (ushort)16 },
                { "StationaryMax", (ushort)255 },
                { "PortableMin", (ushort)256 },
                { "PortableMax", (ushort)65534 },
                { "Invalid", (ushort)65535 },
            };

            return new ProfileTypeInfo(isEnum: false, enumValueToName, nameToEnumValue, (name) => null);
        }
    }
}
