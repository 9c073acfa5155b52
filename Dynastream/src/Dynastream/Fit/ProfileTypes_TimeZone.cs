/*
 * Describes the time zone setting type, backed by the TimeZone enum, by handing ProfileTypeInfo
 * the enum's names, a case-insensitive table from each zone name to its byte code, and an
 * Enum.TryParse fallback. Codes 0 through 103 name regions and cities, and the top of the byte
 * range holds three special entries: Manual, Automatic and Invalid. The two paths give results of
 * different types: the table yields a boxed byte and the fallback a boxed TimeZone. Inside
 * namespace Dynastream.Fit, the name TimeZone binds to the type declared in that namespace ahead
 * of System.TimeZone from the using directive.
 */
using System;
using System.Collections.Generic;

namespace Dynastream.Fit
{
    public static partial class ProfileTypes
    {
        private static ProfileTypeInfo CreateTimeZoneInfo()
        {
            // Codes 0 to 103 are consecutive, then jump to 253, 254 and 255, so codes 104 to 252
            // have no name here; "Santiago" gives 103 and "Automatic" gives 254. Every key must be
            // unique ignoring case, because a second key equal under OrdinalIgnoreCase makes the
            // initializer throw ArgumentException each time this method runs. Adding a zone means
            // choosing an unused code and a name not already present in any casing.
            var nameToEnumValue = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
            {
                { "Almaty", (byte)0 },
                { "Bangkok", (byte)1 },
                { "Bombay", (byte)2 },
                { "Brasilia", (byte)3 },
                { "Cairo", (byte)4 },
                { "CapeVerdeIs", (byte)5 },
                { "Darwin", (byte)6 },
                { "Eniwetok", (byte)7 },
                { "Fiji", (byte)8 },
                { "HongKong", (byte)9 },
                { "Islamabad", (byte)10 },
                { "Kabul", (byte)11 },
                { "Magadan", (byte)12 },
                { "MidAtlantic", (byte)13 },
                { "Moscow", (byte)14 },
                { "Muscat", (byte)15 },
                { "Newfoundland", (byte)16 },
                { "Samoa", (byte)17 },
                { "Sydney", (byte)18 },
                { "Tehran", (byte)19 },
                { "Tokyo", (byte)20 },
                { "UsAlaska", (byte)21 },
                { "UsAtlantic", (byte)22 },
                { "UsCentral", (byte)23 },
                { "UsEastern", (byte)24 },
                { "UsHawaii", (byte)25 },
                { "UsMountain", (byte)26 },
                { "UsPacific", (byte)27 },
                { "Other", (byte)28 },
                { "Auckland", (byte)29 },
                { "Kathmandu", (byte)30 },
                { "EuropeWesternWet", (byte)31 },
                { "EuropeCentralCet", (byte)32 },
                { "EuropeEasternEet", (byte)33 },
                { "Jakarta", (byte)34 },
                { "Perth", (byte)35 },
                { "Adelaide", (byte)36 },
                { "Brisbane", (byte)37 },
                { "Tasmania", (byte)38 },
                { "Iceland", (byte)39 },
                { "Amsterdam", (byte)40 },
                { "Athens", (byte)41 },
                { "Barcelona", (byte)42 },
                { "Berlin", (byte)43 },
                { "Brussels", (byte)44 },
                { "Budapest", (byte)45 },
                { "Copenhagen", (byte)46 },
                { "Dublin", (byte)47 },
                { "Helsinki", (byte)48 },
                { "Lisbon", (byte)49 },
                { "London", (byte)50 },
                { "Madrid", (byte)51 },
                { "Munich", (byte)52 },
                { "Oslo", (byte)53 },
                { "Paris", (byte)54 },
                { "Prague", (byte)55 },
                { "Reykjavik", (byte)56 },
                { "Rome", (byte)57 },
                { "Stockholm", (byte)58 },
                { "Vienna", (byte)59 },
                { "Warsaw", (byte)60 },
                { "Zurich", (byte)61 },
                { "Quebec", (byte)62 },
                { "Ontario", (byte)63 },
                { "Manitoba", (byte)64 },
                { "Saskatchewan", (byte)65 },
                { "Alberta", (byte)66 },
                { "BritishColumbia", (byte)67 },
                { "Boise", (byte)68 },
                { "Boston", (byte)69 },
                { "Chicago", (byte)70 },
                { "Dallas", (byte)71 },
                { "Denver", (byte)72 },
                { "KansasCity", (byte)73 },
                { "LasVegas", (byte)74 },
                { "LosAngeles", (byte)75 },
                { "Miami", (byte)76 },
                { "Minneapolis", (byte)77 },
                { "NewYork", (byte)78 },
                { "NewOrleans", (byte)79 },
                { "Phoenix", (byte)80 },
                { "SantaFe", (byte)81 },
                { "Seattle", (byte)82 },
                { "WashingtonDc", (byte)83 },
                { "UsArizona", (byte)84 },
                { "Chita", (byte)85 },
                { "Ekaterinburg", (byte)86 },
                { "Irkutsk", (byte)87 },
                { "Kaliningrad", (byte)88 },
                { "Krasnoyarsk", (byte)89 },
                { "Novosibirsk", (byte)90 },
                { "PetropavlovskKamchatskiy", (byte)91 },
                { "Samara", (byte)92 },
                { "Vladivostok", (byte)93 },
                { "MexicoCentral", (byte)94 },
                { "MexicoMountain", (byte)95 },
                { "MexicoPacific", (byte)96 },
                { "CapeTown", (byte)97 },
                { "Winkhoek", (byte)98 },
                { "Lagos", (byte)99 },
                { "Riyahd", (byte)100 },
                { "Venezuela", (byte)101 },
                { "AustraliaLh", (byte)102 },
                { "Santiago", (byte)103 },
                { "Manual", (byte)253 },
                { "Automatic", (byte)254 },
                { "Invalid", (byte)255 },
            };

            // GetEnumNames<TimeZone>() fills the slot that the explicit number-to-name dictionary
            // fills in the non-enum factories, so this table covers only the name-to-value
            // direction.
            return new ProfileTypeInfo(isEnum: true, ProfileTypeInfo.GetEnumNames<TimeZone>(), nameToEnumValue, (name) => 
            {
                // Because Enum.TryParse accepts digit strings, "150" parses to a TimeZone holding
                // 150 even though the table has no such code, while an unknown word such as
                // "Londn" makes the lambda return null.
                if (Enum.TryParse(name, ignoreCase: true, out TimeZone value))
                {
                    return value;
                }
                return null;
            });
        }
    }
}
