/*
 * Builds the ProfileTypeInfo descriptors for a run of FIT profile types, with one private factory
 * per type and each call returning a new object. Each object has a value-to-name side, a
 * name-to-value side and a string parser. Enum-backed types take their value names from
 * ProfileTypeInfo.GetEnumNames over the matching enum and parse strings with Enum.TryParse,
 * ignoring case. The other types carry an explicit integer-keyed name table and a parser that
 * returns null for every input. Every name-to-value dictionary uses OrdinalIgnoreCase, so "analog"
 * and "ANALOG" find the same entry, and the boxed values keep the field's width (byte, ushort or
 * uint).
 */
using System.Collections.Generic;

namespace Dynastream.Fit
{
	public static partial class ProfileTypes
	{
		#region Helper Methods

		/// <summary>
		/// Describes the warm-up exercise name type without an enum, so both tables are written out
		/// by hand. The value side covers 0x0000 through 0x005A with no gaps, plus 0xFFFF for
		/// Invalid, 92 entries in all. The two dictionaries are independent literals, so adding or
		/// renumbering an exercise means editing both to keep the name for a value and the value
		/// for that name in step.
		/// </summary>
		private static ProfileTypeInfo CreateWarmUpExerciseNameInfo()
		{
			// Keyed by int although the field is 16 bits wide. Every key here fits in a ushort, so
			// a raw ushort widened to int, for example 0x0022 becoming 34, finds "Stretch90_90"
			// directly. Values with no entry, such as 0x005B, get no name from this table.
			var valueNameMap = new Dictionary<int, string>
			{
				[0x0000] = "QuadrupedRocking",
				[0x0001] = "NeckTilts",
				[0x0002] = "AnkleCircles",
				[0x0003] = "AnkleDorsiflexionWithBand",
				[0x0004] = "AnkleInternalRotation",
				[0x0005] = "ArmCircles",
				[0x0006] = "BentOverReachToSky",
				[0x0007] = "CatCamel",
				[0x0008] = "ElbowToFootLunge",
				[0x0009] = "ForwardAndBackwardLegSwings",
				[0x000A] = "Groiners",
				[0x000B] = "InvertedHamstringStretch",
				[0x000C] = "LateralDuckUnder",
				[0x000D] = "NeckRotations",
				[0x000E] = "OppositeArmAndLegBalance",
				[0x000F] = "ReachRollAndLift",
				[0x0010] = "Scorpion",
				[0x0011] = "ShoulderCircles",
				[0x0012] = "SideToSideLegSwings",
				[0x0013] = "SleeperStretch",
				[0x0014] = "SlideOut",
				[0x0015] = "SwissBallHipCrossover",
				[0x0016] = "SwissBallReachRollAndLift",
				[0x0017] = "SwissBallWindshieldWipers",
				[0x0018] = "ThoracicRotation",
				[0x0019] = "WalkingHighKicks",
				[0x001A] = "WalkingHighKnees",
				[0x001B] = "WalkingKneeHugs",
				[0x001C] = "WalkingLegCradles",
				[0x001D] = "Walkout",
				[0x001E] = "WalkoutFromPushUpPosition",
				[0x001F] = "BicepsStretch",
				[0x0020] = "GlutesStretch",
				[0x0021] = "StandingHamstringStretch",
				[0x0022] = "Stretch90_90",
				[0x0023] = "StretchAbs",
				[0x0024] = "StretchButterfly",
				[0x0025] = "StretchCalf",
				[0x0026] = "StretchCatCow",
				[0x0027] = "StretchChildsPose",
				[0x0028] = "StretchCobra",
				[0x0029] = "StretchForearms",
				[0x002A] = "StretchForwardGlutes",
				[0x002B] = "StretchFrontSplit",
				[0x002C] = "StretchHamstring",
				[0x002D] = "StretchHipFlexorAndQuad",
				[0x002E] = "StretchLat",
				[0x002F] = "StretchLevatorScapulae",
				[0x0030] = "StretchLungeWithSpinalTwist",
				[0x0031] = "StretchLungingHipFlexor",
				[0x0032] = "StretchLyingAbduction",
				[0x0033] = "StretchLyingItBand",
				[0x0034] = "StretchLyingKneeToChest",
				[0x0035] = "StretchLyingPiriformis",
				[0x0036] = "StretchLyingSpinalTwist",
				[0x0037] = "StretchNeck",
				[0x0038] = "StretchObliques",
				[0x0039] = "StretchOverUnderShoulder",
				[0x003A] = "StretchPectoral",
				[0x003B] = "StretchPigeonPose",
				[0x003C] = "StretchPiriformis",
				[0x003D] = "StretchQuad",
				[0x003E] = "StretchScorpion",
				[0x003F] = "StretchShoulder",
				[0x0040] = "StretchSide",
				[0x0041] = "StretchSideLunge",
				[0x0042] = "StretchSideSplit",
				[0x0043] = "StretchStandingItBand",
				[0x0044] = "StretchStraddle",
				[0x0045] = "StretchTriceps",
				[0x0046] = "StretchWallChestAndShoulder",
				[0x0047] = "NeckRotationsWheelchair",
				[0x0048] = "HalfKneelingArmRotation",
				[0x0049] = "ThreeWayAnkleMobilization",
				[0x004A] = "NinetyNinetyHipSwitch",
				[0x004B] = "ActiveFrog",
				[0x004C] = "ShoulderSweeps",
				[0x004D] = "AnkleLunges",
				[0x004E] = "BackRollFoamRoller",
				[0x004F] = "BearCrawl",
				[0x0050] = "LatissimusDorsiFoamRoll",
				[0x0051] = "ReverseTHipOpener",
				[0x0052] = "ShoulderRolls",
				[0x0053] = "ChestOpeners",
				[0x0054] = "TricepsStretch",
				[0x0055] = "UpperBackStretch",
				[0x0056] = "HipCircles",
				[0x0057] = "AnkleStretch",
				[0x0058] = "MarchingInPlace",
				[0x0059] = "TricepsStretchWheelchair",
				[0x005A] = "UpperBackStretchWheelchair",
				[0xFFFF] = "Invalid"
			};
			// Each value is boxed as ushort, not int. In C# a boxed ushort can only be unboxed as
			// ushort, so casting a lookup result straight to int throws InvalidCastException; it
			// has to be unboxed to ushort first.
			var nameValueMap = new Dictionary<string, object>(System.StringComparer.OrdinalIgnoreCase)
			{
				["QuadrupedRocking"] = (ushort)0x0000,
				["NeckTilts"] = (ushort)0x0001,
				["AnkleCircles"] = (ushort)0x0002,
				["AnkleDorsiflexionWithBand"] = (ushort)0x0003,
				["AnkleInternalRotation"] = (ushort)0x0004,
				["ArmCircles"] = (ushort)0x0005,
				["BentOverReachToSky"] = (ushort)0x0006,
				["CatCamel"] = (ushort)0x0007,
				["ElbowToFootLunge"] = (ushort)0x0008,
				["ForwardAndBackwardLegSwings"] = (ushort)0x0009,
				["Groiners"] = (ushort)0x000A,
				["InvertedHamstringStretch"] = (ushort)0x000B,
				["LateralDuckUnder"] = (ushort)0x000C,
				["NeckRotations"] = (ushort)0x000D,
				["OppositeArmAndLegBalance"] = (ushort)0x000E,
				["ReachRollAndLift"] = (ushort)0x000F,
				["Scorpion"] = (ushort)0x0010,
				["ShoulderCircles"] = (ushort)0x0011,
				["SideToSideLegSwings"] = (ushort)0x0012,
				["SleeperStretch"] = (ushort)0x0013,
				["SlideOut"] = (ushort)0x0014,
				["SwissBallHipCrossover"] = (ushort)0x0015,
				["SwissBallReachRollAndLift"] = (ushort)0x0016,
				["SwissBallWindshieldWipers"] = (ushort)0x0017,
				["ThoracicRotation"] = (ushort)0x0018,
				["WalkingHighKicks"] = (ushort)0x0019,
				["WalkingHighKnees"] = (ushort)0x001A,
				["WalkingKneeHugs"] = (ushort)0x001B,
				["WalkingLegCradles"] = (ushort)0x001C,
				["Walkout"] = (ushort)0x001D,
				["WalkoutFromPushUpPosition"] = (ushort)0x001E,
				["BicepsStretch"] = (ushort)0x001F,
				["GlutesStretch"] = (ushort)0x0020,
				["StandingHamstringStretch"] = (ushort)0x0021,
				["Stretch90_90"] = (ushort)0x0022,
				["StretchAbs"] = (ushort)0x0023,
				["StretchButterfly"] = (ushort)0x0024,
				["StretchCalf"] = (ushort)0x0025,
				["StretchCatCow"] = (ushort)0x0026,
				["StretchChildsPose"] = (ushort)0x0027,
				["StretchCobra"] = (ushort)0x0028,
				["StretchForearms"] = (ushort)0x0029,
				["StretchForwardGlutes"] = (ushort)0x002A,
				["StretchFrontSplit"] = (ushort)0x002B,
				["StretchHamstring"] = (ushort)0x002C,
				["StretchHipFlexorAndQuad"] = (ushort)0x002D,
				["StretchLat"] = (ushort)0x002E,
				["StretchLevatorScapulae"] = (ushort)0x002F,
				["StretchLungeWithSpinalTwist"] = (ushort)0x0030,
				["StretchLungingHipFlexor"] = (ushort)0x0031,
				["StretchLyingAbduction"] = (ushort)0x0032,
				["StretchLyingItBand"] = (ushort)0x0033,
				["StretchLyingKneeToChest"] = (ushort)0x0034,
				["StretchLyingPiriformis"] = (ushort)0x0035,
				["StretchLyingSpinalTwist"] = (ushort)0x0036,
				["StretchNeck"] = (ushort)0x0037,
				["StretchObliques"] = (ushort)0x0038,
				["StretchOverUnderShoulder"] = (ushort)0x0039,
				["StretchPectoral"] = (ushort)0x003A,
				["StretchPigeonPose"] = (ushort)0x003B,
				["StretchPiriformis"] = (ushort)0x003C,
				["StretchQuad"] = (ushort)0x003D,
				["StretchScorpion"] = (ushort)0x003E,
				["StretchShoulder"] = (ushort)0x003F,
				["StretchSide"] = (ushort)0x0040,
				["StretchSideLunge"] = (ushort)0x0041,
				["StretchSideSplit"] = (ushort)0x0042,
				["StretchStandingItBand"] = (ushort)0x0043,
				["StretchStraddle"] = (ushort)0x0044,
				["StretchTriceps"] = (ushort)0x0045,
				["StretchWallChestAndShoulder"] = (ushort)0x0046,
				["NeckRotationsWheelchair"] = (ushort)0x0047,
				["HalfKneelingArmRotation"] = (ushort)0x0048,
				["ThreeWayAnkleMobilization"] = (ushort)0x0049,
				["NinetyNinetyHipSwitch"] = (ushort)0x004A,
				["ActiveFrog"] = (ushort)0x004B,
				["ShoulderSweeps"] = (ushort)0x004C,
				["AnkleLunges"] = (ushort)0x004D,
				["BackRollFoamRoller"] = (ushort)0x004E,
				["BearCrawl"] = (ushort)0x004F,
				["LatissimusDorsiFoamRoll"] = (ushort)0x0050,
				["ReverseTHipOpener"] = (ushort)0x0051,
				["ShoulderRolls"] = (ushort)0x0052,
				["ChestOpeners"] = (ushort)0x0053,
				["TricepsStretch"] = (ushort)0x0054,
				["UpperBackStretch"] = (ushort)0x0055,
				["HipCircles"] = (ushort)0x0056,
				["AnkleStretch"] = (ushort)0x0057,
				["MarchingInPlace"] = (ushort)0x0058,
				["TricepsStretchWheelchair"] = (ushort)0x0059,
				["UpperBackStretchWheelchair"] = (ushort)0x005A,
				["Invalid"] = (ushort)0xFFFF
			};

			// isEnum is false and the parser ignores its argument and returns null, so the only
			// string-to-value data this descriptor carries is the name-to-value table above.
			return new ProfileTypeInfo(
				isEnum: false,
				valueNames: valueNameMap,
				nameValues: nameValueMap,
				stringToEnum: _ => null);
		}

		/// <summary>
		/// Watchface mode is backed by the WatchfaceMode enum. Only the name-to-value direction is
		/// written out here; the value-to-name direction comes from the enum through GetEnumNames.
		/// </summary>
		private static ProfileTypeInfo CreateWatchfaceModeInfo()
		{
			// Byte values 0 to 3, plus 0xFF for Invalid. Entries are boxed bytes and must be
			// unboxed as byte. A member added to the enum but not here is reachable through the
			// parser but not through this table.
			var nameValueMap = new Dictionary<string, object>(System.StringComparer.OrdinalIgnoreCase)
			{
				["Digital"] = (byte)0x00,
				["Analog"] = (byte)0x01,
				["ConnectIq"] = (byte)0x02,
				["Disabled"] = (byte)0x03,
				["Invalid"] = (byte)0xFF
			};

			// The parser returns the boxed enum when Enum.TryParse succeeds and null otherwise.
			// Enum.TryParse also accepts numeric text and comma-separated names, so "2" parses to
			// whatever member has underlying value 2. A number that no member defines still parses
			// successfully instead of yielding null.
			return new ProfileTypeInfo(
				isEnum: true,
				valueNames: ProfileTypeInfo.GetEnumNames<WatchfaceMode>(),
				nameValues: nameValueMap,
				stringToEnum: s => System.Enum.TryParse<WatchfaceMode>(s, ignoreCase: true, out var e) ? e : null);
		}

		/// <summary>
		/// Water type follows the same enum-backed pattern: name lookups go through the table here,
		/// and value names come from WaterType.
		/// </summary>
		private static ProfileTypeInfo CreateWaterTypeInfo()
		{
			// Four defined byte values, 0 to 3, plus 0xFF for Invalid. Keys compare
			// case-insensitively, so "en13319" and "EN13319" both yield 2.
			var nameValueMap = new Dictionary<string, object>(System.StringComparer.OrdinalIgnoreCase)
			{
				["Fresh"] = (byte)0x00,
				["Salt"] = (byte)0x01,
				["En13319"] = (byte)0x02,
				["Custom"] = (byte)0x03,
				["Invalid"] = (byte)0xFF
			};

			// A successful case-insensitive parse yields a boxed WaterType; any other input yields
			// null.
			return new ProfileTypeInfo(
				isEnum: true,
				valueNames: ProfileTypeInfo.GetEnumNames<WaterType>(),
				nameValues: nameValueMap,
				stringToEnum: s => System.Enum.TryParse<WaterType>(s, ignoreCase: true, out var e) ? e : null);
		}

		/// <summary>
		/// Weather report types, enum-backed, with value names taken from the WeatherReport enum.
		/// </summary>
		private static ProfileTypeInfo CreateWeatherReportInfo()
		{
			// "Forecast" and "HourlyForecast" both map to 1, so a name lookup gives the same byte
			// for either. This table cannot turn value 1 back into a single name; the value side
			// comes from GetEnumNames<WeatherReport> instead.
			var nameValueMap = new Dictionary<string, object>(System.StringComparer.OrdinalIgnoreCase)
			{
				["Current"] = (byte)0x00,
				["Forecast"] = (byte)0x01,
				["HourlyForecast"] = (byte)0x01,
				["DailyForecast"] = (byte)0x02,
				["Invalid"] = (byte)0xFF
			};

			// Parsing goes through the WeatherReport enum, so which of the two aliases it accepts
			// depends on the members that enum declares, not on the table above.
			return new ProfileTypeInfo(
				isEnum: true,
				valueNames: ProfileTypeInfo.GetEnumNames<WeatherReport>(),
				nameValues: nameValueMap,
				stringToEnum: s => System.Enum.TryParse<WeatherReport>(s, ignoreCase: true, out var e) ? e : null);
		}

		/// <summary>
		/// Severe weather alert types, enum-backed. Values 0x00 through 0x54 are listed with no
		/// gaps (85 names), plus 0xFF for Invalid.
		/// </summary>
		private static ProfileTypeInfo CreateWeatherSevereTypeInfo()
		{
			// Entries run in numeric order from 0x00 to 0x54 and are boxed as bytes. 0xFF is taken
			// by Invalid and is the largest byte, so any defined value has to sit below it.
			var nameValueMap = new Dictionary<string, object>(System.StringComparer.OrdinalIgnoreCase)
			{
				["Unspecified"] = (byte)0x00,
				["Tornado"] = (byte)0x01,
				["Tsunami"] = (byte)0x02,
				["Hurricane"] = (byte)0x03,
				["ExtremeWind"] = (byte)0x04,
				["Typhoon"] = (byte)0x05,
				["InlandHurricane"] = (byte)0x06,
				["HurricaneForceWind"] = (byte)0x07,
				["Waterspout"] = (byte)0x08,
				["SevereThunderstorm"] = (byte)0x09,
				["WreckhouseWinds"] = (byte)0x0A,
				["LesSuetesWind"] = (byte)0x0B,
				["Avalanche"] = (byte)0x0C,
				["FlashFlood"] = (byte)0x0D,
				["TropicalStorm"] = (byte)0x0E,
				["InlandTropicalStorm"] = (byte)0x0F,
				["Blizzard"] = (byte)0x10,
				["IceStorm"] = (byte)0x11,
				["FreezingRain"] = (byte)0x12,
				["DebrisFlow"] = (byte)0x13,
				["FlashFreeze"] = (byte)0x14,
				["DustStorm"] = (byte)0x15,
				["HighWind"] = (byte)0x16,
				["WinterStorm"] = (byte)0x17,
				["HeavyFreezingSpray"] = (byte)0x18,
				["ExtremeCold"] = (byte)0x19,
				["WindChill"] = (byte)0x1A,
				["ColdWave"] = (byte)0x1B,
				["HeavySnowAlert"] = (byte)0x1C,
				["LakeEffectBlowingSnow"] = (byte)0x1D,
				["SnowSquall"] = (byte)0x1E,
				["LakeEffectSnow"] = (byte)0x1F,
				["WinterWeather"] = (byte)0x20,
				["Sleet"] = (byte)0x21,
				["Snowfall"] = (byte)0x22,
				["SnowAndBlowingSnow"] = (byte)0x23,
				["BlowingSnow"] = (byte)0x24,
				["SnowAlert"] = (byte)0x25,
				["ArcticOutflow"] = (byte)0x26,
				["FreezingDrizzle"] = (byte)0x27,
				["Storm"] = (byte)0x28,
				["StormSurge"] = (byte)0x29,
				["Rainfall"] = (byte)0x2A,
				["ArealFlood"] = (byte)0x2B,
				["CoastalFlood"] = (byte)0x2C,
				["LakeshoreFlood"] = (byte)0x2D,
				["ExcessiveHeat"] = (byte)0x2E,
				["Heat"] = (byte)0x2F,
				["Weather"] = (byte)0x30,
				["HighHeatAndHumidity"] = (byte)0x31,
				["HumidexAndHealth"] = (byte)0x32,
				["Humidex"] = (byte)0x33,
				["Gale"] = (byte)0x34,
				["FreezingSpray"] = (byte)0x35,
				["SpecialMarine"] = (byte)0x36,
				["Squall"] = (byte)0x37,
				["StrongWind"] = (byte)0x38,
				["LakeWind"] = (byte)0x39,
				["MarineWeather"] = (byte)0x3A,
				["Wind"] = (byte)0x3B,
				["SmallCraftHazardousSeas"] = (byte)0x3C,
				["HazardousSeas"] = (byte)0x3D,
				["SmallCraft"] = (byte)0x3E,
				["SmallCraftWinds"] = (byte)0x3F,
				["SmallCraftRoughBar"] = (byte)0x40,
				["HighWaterLevel"] = (byte)0x41,
				["Ashfall"] = (byte)0x42,
				["FreezingFog"] = (byte)0x43,
				["DenseFog"] = (byte)0x44,
				["DenseSmoke"] = (byte)0x45,
				["BlowingDust"] = (byte)0x46,
				["HardFreeze"] = (byte)0x47,
				["Freeze"] = (byte)0x48,
				["Frost"] = (byte)0x49,
				["FireWeather"] = (byte)0x4A,
				["Flood"] = (byte)0x4B,
				["RipTide"] = (byte)0x4C,
				["HighSurf"] = (byte)0x4D,
				["Smog"] = (byte)0x4E,
				["AirQuality"] = (byte)0x4F,
				["BriskWind"] = (byte)0x50,
				["AirStagnation"] = (byte)0x51,
				["LowWater"] = (byte)0x52,
				["Hydrological"] = (byte)0x53,
				["SpecialWeather"] = (byte)0x54,
				["Invalid"] = (byte)0xFF
			};

			// Same parser shape as the other enum-backed types, here over WeatherSevereType.
			return new ProfileTypeInfo(
				isEnum: true,
				valueNames: ProfileTypeInfo.GetEnumNames<WeatherSevereType>(),
				nameValues: nameValueMap,
				stringToEnum: s => System.Enum.TryParse<WeatherSevereType>(s, ignoreCase: true, out var e) ? e : null);
		}

		/// <summary>
		/// Severity levels for weather alerts: five defined byte values, 0 to 4, plus 0xFF for
		/// Invalid. Value names come from the WeatherSeverity enum.
		/// </summary>
		private static ProfileTypeInfo CreateWeatherSeverityInfo()
		{
			// "Unknown" is an ordinary value, 0, separate from Invalid at 0xFF. A lookup of
			// "unknown" returns 0, not the invalid marker.
			var nameValueMap = new Dictionary<string, object>(System.StringComparer.OrdinalIgnoreCase)
			{
				["Unknown"] = (byte)0x00,
				["Warning"] = (byte)0x01,
				["Watch"] = (byte)0x02,
				["Advisory"] = (byte)0x03,
				["Statement"] = (byte)0x04,
				["Invalid"] = (byte)0xFF
			};

			return new ProfileTypeInfo(
				isEnum: true,
				valueNames: ProfileTypeInfo.GetEnumNames<WeatherSeverity>(),
				nameValues: nameValueMap,
				stringToEnum: s => System.Enum.TryParse<WeatherSeverity>(s, ignoreCase: true, out var e) ? e : null);
		}

		/// <summary>
		/// Weather conditions, enum-backed with byte values, with value names taken from the
		/// WeatherStatus enum.
		/// </summary>
		private static ProfileTypeInfo CreateWeatherStatusInfo()
		{
			// Numbering skips 0x09 and 0x0A, jumping from Fog at 8 to Hazy at 11, and nothing lies
			// between 0x16 and 0xFF. Those bytes have no name in this table.
			var nameValueMap = new Dictionary<string, object>(System.StringComparer.OrdinalIgnoreCase)
			{
				["Clear"] = (byte)0x00,
				["PartlyCloudy"] = (byte)0x01,
				["MostlyCloudy"] = (byte)0x02,
				["Rain"] = (byte)0x03,
				["Snow"] = (byte)0x04,
				["Windy"] = (byte)0x05,
				["Thunderstorms"] = (byte)0x06,
				["WintryMix"] = (byte)0x07,
				["Fog"] = (byte)0x08,
				["Hazy"] = (byte)0x0B,
				["Hail"] = (byte)0x0C,
				["ScatteredShowers"] = (byte)0x0D,
				["ScatteredThunderstorms"] = (byte)0x0E,
				["UnknownPrecipitation"] = (byte)0x0F,
				["LightRain"] = (byte)0x10,
				["HeavyRain"] = (byte)0x11,
				["LightSnow"] = (byte)0x12,
				["HeavySnow"] = (byte)0x13,
				["LightRainSnow"] = (byte)0x14,
				["HeavyRainSnow"] = (byte)0x15,
				["Cloudy"] = (byte)0x16,
				["Invalid"] = (byte)0xFF
			};

			// Parses through WeatherStatus like the other enum-backed descriptors, returning null
			// on failure.
			return new ProfileTypeInfo(
				isEnum: true,
				valueNames: ProfileTypeInfo.GetEnumNames<WeatherStatus>(),
				nameValues: nameValueMap,
				stringToEnum: s => System.Enum.TryParse<WeatherStatus>(s, ignoreCase: true, out var e) ? e : null);
		}

		/// <summary>
		/// Weight is not an enum. Only the two highest ushort values carry names, and every other
		/// value has no entry in either table.
		/// </summary>
		private static ProfileTypeInfo CreateWeightInfo()
		{
			// Example: a raw 0xFFFE (65534) maps to "Calculating" and 0xFFFF (65535) maps to
			// "Invalid"; a raw 700 finds nothing here.
			var valueNameMap = new Dictionary<int, string>
			{
				[0xFFFE] = "Calculating",
				[0xFFFF] = "Invalid"
			};
			// Boxed as ushort to match the field width, so these two sentinels match raw values
			// only after unboxing as ushort.
			var nameValueMap = new Dictionary<string, object>(System.StringComparer.OrdinalIgnoreCase)
			{
				["Calculating"] = (ushort)0xFFFE,
				["Invalid"] = (ushort)0xFFFF
			};

			// Same non-enum shape as the warm-up descriptor: explicit tables on both sides and a
			// parser that always yields null.
			return new ProfileTypeInfo(
				isEnum: false,
				valueNames: valueNameMap,
				nameValues: nameValueMap,
				stringToEnum: _ => null);
		}

		/// <summary>
		/// Workout step duration types, enum-backed with byte values.
		/// </summary>
		private static ProfileTypeInfo CreateWktStepDurationInfo()
		{
			// Byte values 0x00 through 0x1D run without a gap. Then 0x1E is skipped and TimeOnly
			// sits at 0x1F, and 0xFF is Invalid. A lookup of "timeonly" yields 31.
			var nameValueMap = new Dictionary<string, object>(System.StringComparer.OrdinalIgnoreCase)
			{
				["Time"] = (byte)0x00,
				["Distance"] = (byte)0x01,
				["HrLessThan"] = (byte)0x02,
				["HrGreaterThan"] = (byte)0x03,
				["Calories"] = (byte)0x04,
				["Open"] = (byte)0x05,
				["RepeatUntilStepsCmplt"] = (byte)0x06,
				["RepeatUntilTime"] = (byte)0x07,
				["RepeatUntilDistance"] = (byte)0x08,
				["RepeatUntilCalories"] = (byte)0x09,
				["RepeatUntilHrLessThan"] = (byte)0x0A,
				["RepeatUntilHrGreaterThan"] = (byte)0x0B,
				["RepeatUntilPowerLessThan"] = (byte)0x0C,
				["RepeatUntilPowerGreaterThan"] = (byte)0x0D,
				["PowerLessThan"] = (byte)0x0E,
				["PowerGreaterThan"] = (byte)0x0F,
				["TrainingPeaksTss"] = (byte)0x10,
				["RepeatUntilPowerLastLapLessThan"] = (byte)0x11,
				["RepeatUntilMaxPowerLastLapLessThan"] = (byte)0x12,
				["Power3sLessThan"] = (byte)0x13,
				["Power10sLessThan"] = (byte)0x14,
				["Power30sLessThan"] = (byte)0x15,
				["Power3sGreaterThan"] = (byte)0x16,
				["Power10sGreaterThan"] = (byte)0x17,
				["Power30sGreaterThan"] = (byte)0x18,
				["PowerLapLessThan"] = (byte)0x19,
				["PowerLapGreaterThan"] = (byte)0x1A,
				["RepeatUntilTrainingPeaksTss"] = (byte)0x1B,
				["RepetitionTime"] = (byte)0x1C,
				["Reps"] = (byte)0x1D,
				["TimeOnly"] = (byte)0x1F,
				["Invalid"] = (byte)0xFF
			};

			// Parses through WktStepDuration; on failure the parser yields null.
			return new ProfileTypeInfo(
				isEnum: true,
				valueNames: ProfileTypeInfo.GetEnumNames<WktStepDuration>(),
				nameValues: nameValueMap,
				stringToEnum: s => System.Enum.TryParse<WktStepDuration>(s, ignoreCase: true, out var e) ? e : null);
		}

		/// <summary>
		/// Workout step target types: byte values 0 to 13 with no gaps, plus 0xFF for Invalid.
		/// </summary>
		private static ProfileTypeInfo CreateWktStepTargetInfo()
		{
			// "Open" also appears in the step duration table, where it is 5; here it is 2. The two
			// tables are separate dictionaries, so the same name resolves differently depending on
			// which descriptor is consulted.
			var nameValueMap = new Dictionary<string, object>(System.StringComparer.OrdinalIgnoreCase)
			{
				["Speed"] = (byte)0x00,
				["HeartRate"] = (byte)0x01,
				["Open"] = (byte)0x02,
				["Cadence"] = (byte)0x03,
				["Power"] = (byte)0x04,
				["Grade"] = (byte)0x05,
				["Resistance"] = (byte)0x06,
				["Power3s"] = (byte)0x07,
				["Power10s"] = (byte)0x08,
				["Power30s"] = (byte)0x09,
				["PowerLap"] = (byte)0x0A,
				["SwimStroke"] = (byte)0x0B,
				["SpeedLap"] = (byte)0x0C,
				["HeartRateLap"] = (byte)0x0D,
				["Invalid"] = (byte)0xFF
			};

			return new ProfileTypeInfo(
				isEnum: true,
				valueNames: ProfileTypeInfo.GetEnumNames<WktStepTarget>(),
				nameValues: nameValueMap,
				stringToEnum: s => System.Enum.TryParse<WktStepTarget>(s, ignoreCase: true, out var e) ? e : null);
		}

		/// <summary>
		/// Workout capabilities form a 32-bit flag set. Each named value except Invalid is a single
		/// bit, and Invalid is 0, the value with no bits set.
		/// </summary>
		private static ProfileTypeInfo CreateWorkoutCapabilitiesInfo()
		{
			// Bit 0x40 has no name, so the list jumps from Tcx at 0x20 to Speed at 0x80. Keys are
			// single bits, so a combined value such as 0x180 (Speed 0x80 plus HeartRate 0x100) has
			// no entry of its own; only its separate bits do.
			var valueNameMap = new Dictionary<int, string>
			{
				[0x00000001] = "Interval",
				[0x00000002] = "Custom",
				[0x00000004] = "FitnessEquipment",
				[0x00000008] = "Firstbeat",
				[0x00000010] = "NewLeaf",
				[0x00000020] = "Tcx",
				[0x00000080] = "Speed",
				[0x00000100] = "HeartRate",
				[0x00000200] = "Distance",
				[0x00000400] = "Cadence",
				[0x00000800] = "Power",
				[0x00001000] = "Grade",
				[0x00002000] = "Resistance",
				[0x00004000] = "Protected",
				[0x00000000] = "Invalid"
			};
			// Values are boxed as uint to match the 32-bit field. Every key also fits in int, so
			// the int-keyed table above holds the same numbers unchanged.
			var nameValueMap = new Dictionary<string, object>(System.StringComparer.OrdinalIgnoreCase)
			{
				["Interval"] = (uint)0x00000001,
				["Custom"] = (uint)0x00000002,
				["FitnessEquipment"] = (uint)0x00000004,
				["Firstbeat"] = (uint)0x00000008,
				["NewLeaf"] = (uint)0x00000010,
				["Tcx"] = (uint)0x00000020,
				["Speed"] = (uint)0x00000080,
				["HeartRate"] = (uint)0x00000100,
				["Distance"] = (uint)0x00000200,
				["Cadence"] = (uint)0x00000400,
				["Power"] = (uint)0x00000800,
				["Grade"] = (uint)0x00001000,
				["Resistance"] = (uint)0x00002000,
				["Protected"] = (uint)0x00004000,
				["Invalid"] = (uint)0x00000000
			};

			// No enum backs this flag set, so the parser yields null for any string.
			return new ProfileTypeInfo(
				isEnum: false,
				valueNames: valueNameMap,
				nameValues: nameValueMap,
				stringToEnum: _ => null);
		}

		/// <summary>
		/// Workout equipment, enum-backed. "None" is the defined value 0, while 0xFF marks Invalid.
		/// </summary>
		private static ProfileTypeInfo CreateWorkoutEquipmentInfo()
		{
			var nameValueMap = new Dictionary<string, object>(System.StringComparer.OrdinalIgnoreCase)
			{
				["None"] = (byte)0x00,
				["SwimFins"] = (byte)0x01,
				["SwimKickboard"] = (byte)0x02,
				["SwimPaddles"] = (byte)0x03,
				["SwimPullBuoy"] = (byte)0x04,
				["SwimSnorkel"] = (byte)0x05,
				["Invalid"] = (byte)0xFF
			};

			return new ProfileTypeInfo(
				isEnum: true,
				valueNames: ProfileTypeInfo.GetEnumNames<WorkoutEquipment>(),
				nameValues: nameValueMap,
				stringToEnum: s => System.Enum.TryParse<WorkoutEquipment>(s, ignoreCase: true, out var e) ? e : null);
		}

		/// <summary>
		/// Heart-rate values for workouts. The only named value is BpmOffset at 100 (0x64), and
		/// Invalid appears only on the name-to-value side.
		/// </summary>
		private static ProfileTypeInfo CreateWorkoutHrInfo()
		{
			// Invalid is not listed here. Its value, 0xFFFFFFFF, is above int.MaxValue and could
			// not be an int key without an explicit conversion, so only 100 gets a name from a raw
			// value.
			var valueNameMap = new Dictionary<int, string>
			{
				[0x00000064] = "BpmOffset"
			};
			// The u suffix makes these literals uint, so the boxed values unbox as uint like the
			// flag-set table, while the warm-up and weight tables hold ushort.
			var nameValueMap = new Dictionary<string, object>(System.StringComparer.OrdinalIgnoreCase)
			{
				["BpmOffset"] = 0x00000064u,
				["Invalid"] = 0xFFFFFFFFu
			};

			return new ProfileTypeInfo(
				isEnum: false,
				valueNames: valueNameMap,
				nameValues: nameValueMap,
				stringToEnum: _ => null);
		}

		/// <summary>
		/// Same shape as the heart-rate descriptor with a different offset: the one named value is
		/// WattsOffset at 1000 (0x3E8).
		/// </summary>
		private static ProfileTypeInfo CreateWorkoutPowerInfo()
		{
			// Example: a raw 1000 finds "WattsOffset", while 999 and 1001 find nothing, since only
			// the exact offset value is a key.
			var valueNameMap = new Dictionary<int, string>
			{
				[0x000003E8] = "WattsOffset"
			};
			// Invalid again appears only on this side, as 0xFFFFFFFF boxed as uint.
			var nameValueMap = new Dictionary<string, object>(System.StringComparer.OrdinalIgnoreCase)
			{
				["WattsOffset"] = 0x000003E8u,
				["Invalid"] = 0xFFFFFFFFu
			};

			return new ProfileTypeInfo(
				isEnum: false,
				valueNames: valueNameMap,
				nameValues: nameValueMap,
				stringToEnum: _ => null);
		}

		/// <summary>
		/// Builds a descriptor with both tables empty and a parser that returns null, so any name
		/// or value lookup against it finds nothing.
		/// </summary>
		private static ProfileTypeInfo CreateDateTimeClassInfo()
		{
			// The empty initializers still create dictionaries, so lookups see an empty table
			// rather than null.
			var valueNameMap = new Dictionary<int, string>
			{
			};
			// The empty name side keeps the case-insensitive comparer used by every other name
			// table here.
			var nameValueMap = new Dictionary<string, object>(System.StringComparer.OrdinalIgnoreCase)
			{
			};

			return new ProfileTypeInfo(
				isEnum: false,
				valueNames: valueNameMap,
				nameValues: nameValueMap,
				stringToEnum: _ => null);
		}

		#endregion
	}
}
