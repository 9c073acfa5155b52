/*
 * Builds lookup tables that translate between numeric codes and names for five profile types, each
 * wrapped in a ProfileTypeInfo. Every factory method creates a case-insensitive name-to-code
 * dictionary and passes it to ProfileTypeInfo along with a boolean flag, a code-to-name source and
 * a function from string to object. The manufacturer table is written out by hand with ushort
 * codes, and its string function always returns null. The four other types use byte codes, take
 * their code-to-name names from ProfileTypeInfo.GetEnumNames, and parse strings into their enum
 * with Enum.TryParse. The methods share no state and can be called in any order, and each call
 * builds new dictionaries.
 */
using System;
using System.Collections.Generic;

namespace Dynastream.Fit
{
public static partial class ProfileTypes
{
    /// <summary>
    /// Builds the manufacturer lookup from two hand-written tables, one mapping codes to names and
    /// one mapping names to codes. Unlike the methods below, it does not draw its names from an
    /// enum type, so the literal entries are the only source of both directions.
    /// </summary>
    private static ProfileTypeInfo CreateManufacturerInfo()
    {
        // Keys are plain ints even though the reverse table stores ushort values. Codes that are
        // not listed have no key here: 74, 75, 154 to 254, 256, 336 and everything between 338 and
        // 65534 except 5759.
        var codeToName = new Dictionary<int, string>();
        // Every name added here must also be added to nameToCode with the same number, because the
        // two tables are filled separately and nothing in this method checks that they agree.
        codeToName[1] = "Garmin";
        codeToName[2] = "GarminFr405Antfs";
        codeToName[3] = "Zephyr";
        codeToName[4] = "Dayton";
        codeToName[5] = "Idt";
        codeToName[6] = "Srm";
        codeToName[7] = "Quarq";
        codeToName[8] = "Ibike";
        codeToName[9] = "Saris";
        codeToName[10] = "SparkHk";
        codeToName[11] = "Tanita";
        codeToName[12] = "Echowell";
        codeToName[13] = "DynastreamOem";
        codeToName[14] = "Nautilus";
        codeToName[15] = "Dynastream";
        codeToName[16] = "Timex";
        codeToName[17] = "Metrigear";
        codeToName[18] = "Xelic";
        codeToName[19] = "Beurer";
        codeToName[20] = "Cardiosport";
        codeToName[21] = "AAndD";
        codeToName[22] = "Hmm";
        codeToName[23] = "Suunto";
        codeToName[24] = "ThitaElektronik";
        codeToName[25] = "Gpulse";
        codeToName[26] = "CleanMobile";
        codeToName[27] = "PedalBrain";
        codeToName[28] = "Peaksware";
        codeToName[29] = "Saxonar";
        codeToName[30] = "LemondFitness";
        codeToName[31] = "Dexcom";
        codeToName[32] = "WahooFitness";
        codeToName[33] = "OctaneFitness";
        codeToName[34] = "Archinoetics";
        codeToName[35] = "TheHurtBox";
        codeToName[36] = "CitizenSystems";
        codeToName[37] = "Magellan";
        codeToName[38] = "Osynce";
        codeToName[39] = "Holux";
        codeToName[40] = "Concept2";
        codeToName[41] = "Shimano";
        codeToName[42] = "OneGiantLeap";
        codeToName[43] = "AceSensor";
        codeToName[44] = "BrimBrothers";
        codeToName[45] = "Xplova";
        codeToName[46] = "PerceptionDigital";
        codeToName[47] = "Bf1systems";
        codeToName[48] = "Pioneer";
        codeToName[49] = "Spantec";
        codeToName[50] = "Metalogics";
        codeToName[51] = "_4iiiis";
        codeToName[52] = "SeikoEpson";
        codeToName[53] = "SeikoEpsonOem";
        codeToName[54] = "IforPowell";
        codeToName[55] = "MaxwellGuider";
        codeToName[56] = "StarTrac";
        codeToName[57] = "Breakaway";
        codeToName[58] = "AlatechTechnologyLtd";
        codeToName[59] = "MioTechnologyEurope";
        codeToName[60] = "Rotor";
        codeToName[61] = "Geonaute";
        codeToName[62] = "IdBike";
        codeToName[63] = "Specialized";
        codeToName[64] = "Wtek";
        codeToName[65] = "PhysicalEnterprises";
        codeToName[66] = "NorthPoleEngineering";
        codeToName[67] = "Bkool";
        codeToName[68] = "Cateye";
        codeToName[69] = "StagesCycling";
        codeToName[70] = "Sigmasport";
        codeToName[71] = "Tomtom";
        codeToName[72] = "Peripedal";
        codeToName[73] = "Wattbike";
        // Numbering jumps from 73 to 76, so 74 and 75 have no entry in either table.
        codeToName[76] = "Moxy";
        codeToName[77] = "Ciclosport";
        codeToName[78] = "Powerbahn";
        codeToName[79] = "AcornProjectsAps";
        codeToName[80] = "Lifebeam";
        codeToName[81] = "Bontrager";
        codeToName[82] = "Wellgo";
        codeToName[83] = "Scosche";
        codeToName[84] = "Magura";
        codeToName[85] = "Woodway";
        codeToName[86] = "Elite";
        codeToName[87] = "NielsenKellerman";
        codeToName[88] = "DkCity";
        codeToName[89] = "Tacx";
        codeToName[90] = "DirectionTechnology";
        codeToName[91] = "Magtonic";
        codeToName[92] = "_1partcarbon";
        codeToName[93] = "InsideRideTechnologies";
        codeToName[94] = "SoundOfMotion";
        codeToName[95] = "Stryd";
        codeToName[96] = "Icg";
        codeToName[97] = "MiPulse";
        codeToName[98] = "BsxAthletics";
        codeToName[99] = "Look";
        codeToName[100] = "CampagnoloSrl";
        codeToName[101] = "BodyBikeSmart";
        codeToName[102] = "Praxisworks";
        codeToName[103] = "LimitsTechnology";
        codeToName[104] = "TopactionTechnology";
        codeToName[105] = "Cosinuss";
        codeToName[106] = "Fitcare";
        codeToName[107] = "Magene";
        codeToName[108] = "GiantManufacturingCo";
        codeToName[109] = "Tigrasport";
        codeToName[110] = "Salutron";
        codeToName[111] = "Technogym";
        codeToName[112] = "BrytonSensors";
        codeToName[113] = "LatitudeLimited";
        codeToName[114] = "SoaringTechnology";
        codeToName[115] = "Igpsport";
        codeToName[116] = "Thinkrider";
        codeToName[117] = "GopherSport";
        codeToName[118] = "Waterrower";
        codeToName[119] = "Orangetheory";
        codeToName[120] = "Inpeak";
        codeToName[121] = "Kinetic";
        codeToName[122] = "JohnsonHealthTech";
        codeToName[123] = "PolarElectro";
        codeToName[124] = "Seesense";
        codeToName[125] = "NciTechnology";
        codeToName[126] = "Iqsquare";
        codeToName[127] = "Leomo";
        codeToName[128] = "IfitCom";
        codeToName[129] = "CorosByte";
        codeToName[130] = "VersaDesign";
        codeToName[131] = "Chileaf";
        codeToName[132] = "Cycplus";
        codeToName[133] = "GravaaByte";
        codeToName[134] = "Sigeyi";
        codeToName[135] = "Coospo";
        codeToName[136] = "Geoid";
        codeToName[137] = "Bosch";
        codeToName[138] = "Kyto";
        codeToName[139] = "KineticSports";
        codeToName[140] = "DecathlonByte";
        codeToName[141] = "TqSystems";
        codeToName[142] = "TagHeuer";
        codeToName[143] = "KeiserFitness";
        codeToName[144] = "ZwiftByte";
        codeToName[145] = "PorscheEp";
        codeToName[146] = "Blackbird";
        codeToName[147] = "MeilanByte";
        codeToName[148] = "Ezon";
        codeToName[149] = "Laisi";
        codeToName[150] = "Myzone";
        codeToName[151] = "Abawo";
        codeToName[152] = "Bafang";
        codeToName[153] = "LuhongTechnology";
        // The code jumps from 153 straight to 255, and then to 257, so 154 through 254 and 256
        // stay unnamed.
        codeToName[255] = "Development";
        codeToName[257] = "Healthandlife";
        codeToName[258] = "Lezyne";
        codeToName[259] = "ScribeLabs";
        codeToName[260] = "Zwift";
        codeToName[261] = "Watteam";
        codeToName[262] = "Recon";
        codeToName[263] = "FaveroElectronics";
        codeToName[264] = "Dynovelo";
        codeToName[265] = "Strava";
        codeToName[266] = "Precor";
        codeToName[267] = "Bryton";
        codeToName[268] = "Sram";
        codeToName[269] = "Navman";
        codeToName[270] = "Cobi";
        codeToName[271] = "Spivi";
        codeToName[272] = "MioMagellan";
        codeToName[273] = "Evesports";
        codeToName[274] = "SensitivusGauge";
        codeToName[275] = "Podoon";
        codeToName[276] = "LifeTimeFitness";
        codeToName[277] = "FalcoEMotors";
        codeToName[278] = "Minoura";
        codeToName[279] = "Cycliq";
        codeToName[280] = "Luxottica";
        codeToName[281] = "TrainerRoad";
        codeToName[282] = "TheSufferfest";
        codeToName[283] = "Fullspeedahead";
        codeToName[284] = "Virtualtraining";
        codeToName[285] = "Feedbacksports";
        codeToName[286] = "Omata";
        codeToName[287] = "Vdo";
        codeToName[288] = "Magneticdays";
        codeToName[289] = "Hammerhead";
        codeToName[290] = "KineticByKurt";
        codeToName[291] = "Shapelog";
        codeToName[292] = "Dabuziduo";
        codeToName[293] = "Jetblack";
        codeToName[294] = "Coros";
        codeToName[295] = "Virtugo";
        codeToName[296] = "Velosense";
        codeToName[297] = "Cycligentinc";
        codeToName[298] = "Trailforks";
        codeToName[299] = "MahleEbikemotion";
        codeToName[300] = "Nurvv";
        codeToName[301] = "Microprogram";
        codeToName[302] = "Zone5cloud";
        codeToName[303] = "Greenteg";
        codeToName[304] = "YamahaMotors";
        codeToName[305] = "Whoop";
        codeToName[306] = "Gravaa";
        codeToName[307] = "Onelap";
        codeToName[308] = "MonarkExercise";
        codeToName[309] = "Form";
        codeToName[310] = "Decathlon";
        codeToName[311] = "Syncros";
        codeToName[312] = "Heatup";
        codeToName[313] = "Cannondale";
        codeToName[314] = "TrueFitness";
        codeToName[315] = "RGTCycling";
        codeToName[316] = "Vasa";
        codeToName[317] = "RaceRepublic";
        codeToName[318] = "Fazua";
        codeToName[319] = "OrekaTraining";
        codeToName[320] = "Lsec";
        codeToName[321] = "LululemonStudio";
        codeToName[322] = "Shanyue";
        codeToName[323] = "SpinningMda";
        codeToName[324] = "Hilldating";
        codeToName[325] = "AeroSensor";
        codeToName[326] = "Nike";
        codeToName[327] = "Magicshine";
        codeToName[328] = "Ictrainer";
        codeToName[329] = "AbsoluteCycling";
        codeToName[330] = "EoSwimbetter";
        codeToName[331] = "Mywhoosh";
        codeToName[332] = "Ravemen";
        codeToName[333] = "TektroRacingProducts";
        codeToName[334] = "DaradInnovationCorporation";
        codeToName[335] = "Cycloptim";
        codeToName[337] = "Runna";
        // 5759 stands alone far above the others, so the table cannot be treated as a contiguous
        // range or indexed like an array.
        codeToName[5759] = "Actigraphcorp";
        // 65535 is ushort.MaxValue, the top of the range the reverse table's ushort casts allow,
        // so every key here fits those casts.
        codeToName[65535] = "Invalid";

        // The OrdinalIgnoreCase comparer lets "garmin", "GARMIN" and "Garmin" all find code 1.
        // Values are boxed ushort, so a caller that unboxes must unbox to ushort exactly; unboxing
        // one of these objects straight to int throws InvalidCastException under C# unboxing
        // rules.
        var nameToCode = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        // The cast is needed so the stored object is a boxed ushort rather than the int literal's
        // default type.
        nameToCode["Garmin"] = (ushort)1;
        nameToCode["GarminFr405Antfs"] = (ushort)2;
        nameToCode["Zephyr"] = (ushort)3;
        nameToCode["Dayton"] = (ushort)4;
        nameToCode["Idt"] = (ushort)5;
        nameToCode["Srm"] = (ushort)6;
        nameToCode["Quarq"] = (ushort)7;
        nameToCode["Ibike"] = (ushort)8;
        nameToCode["Saris"] = (ushort)9;
        nameToCode["SparkHk"] = (ushort)10;
        nameToCode["Tanita"] = (ushort)11;
        nameToCode["Echowell"] = (ushort)12;
        nameToCode["DynastreamOem"] = (ushort)13;
        nameToCode["Nautilus"] = (ushort)14;
        nameToCode["Dynastream"] = (ushort)15;
        nameToCode["Timex"] = (ushort)16;
        nameToCode["Metrigear"] = (ushort)17;
        nameToCode["Xelic"] = (ushort)18;
        nameToCode["Beurer"] = (ushort)19;
        nameToCode["Cardiosport"] = (ushort)20;
        nameToCode["AAndD"] = (ushort)21;
        nameToCode["Hmm"] = (ushort)22;
        nameToCode["Suunto"] = (ushort)23;
        nameToCode["ThitaElektronik"] = (ushort)24;
        nameToCode["Gpulse"] = (ushort)25;
        nameToCode["CleanMobile"] = (ushort)26;
        nameToCode["PedalBrain"] = (ushort)27;
        nameToCode["Peaksware"] = (ushort)28;
        nameToCode["Saxonar"] = (ushort)29;
        nameToCode["LemondFitness"] = (ushort)30;
        nameToCode["Dexcom"] = (ushort)31;
        nameToCode["WahooFitness"] = (ushort)32;
        nameToCode["OctaneFitness"] = (ushort)33;
        nameToCode["Archinoetics"] = (ushort)34;
        nameToCode["TheHurtBox"] = (ushort)35;
        nameToCode["CitizenSystems"] = (ushort)36;
        nameToCode["Magellan"] = (ushort)37;
        nameToCode["Osynce"] = (ushort)38;
        nameToCode["Holux"] = (ushort)39;
        nameToCode["Concept2"] = (ushort)40;
        nameToCode["Shimano"] = (ushort)41;
        nameToCode["OneGiantLeap"] = (ushort)42;
        nameToCode["AceSensor"] = (ushort)43;
        nameToCode["BrimBrothers"] = (ushort)44;
        nameToCode["Xplova"] = (ushort)45;
        nameToCode["PerceptionDigital"] = (ushort)46;
        nameToCode["Bf1systems"] = (ushort)47;
        nameToCode["Pioneer"] = (ushort)48;
        nameToCode["Spantec"] = (ushort)49;
        nameToCode["Metalogics"] = (ushort)50;
        // Names that start with an underscore are stored with it, so a lookup for this entry must
        // include the underscore; "4iiiis" finds nothing.
        nameToCode["_4iiiis"] = (ushort)51;
        nameToCode["SeikoEpson"] = (ushort)52;
        nameToCode["SeikoEpsonOem"] = (ushort)53;
        nameToCode["IforPowell"] = (ushort)54;
        nameToCode["MaxwellGuider"] = (ushort)55;
        nameToCode["StarTrac"] = (ushort)56;
        nameToCode["Breakaway"] = (ushort)57;
        nameToCode["AlatechTechnologyLtd"] = (ushort)58;
        nameToCode["MioTechnologyEurope"] = (ushort)59;
        nameToCode["Rotor"] = (ushort)60;
        nameToCode["Geonaute"] = (ushort)61;
        nameToCode["IdBike"] = (ushort)62;
        nameToCode["Specialized"] = (ushort)63;
        nameToCode["Wtek"] = (ushort)64;
        nameToCode["PhysicalEnterprises"] = (ushort)65;
        nameToCode["NorthPoleEngineering"] = (ushort)66;
        nameToCode["Bkool"] = (ushort)67;
        nameToCode["Cateye"] = (ushort)68;
        nameToCode["StagesCycling"] = (ushort)69;
        nameToCode["Sigmasport"] = (ushort)70;
        nameToCode["Tomtom"] = (ushort)71;
        nameToCode["Peripedal"] = (ushort)72;
        nameToCode["Wattbike"] = (ushort)73;
        nameToCode["Moxy"] = (ushort)76;
        nameToCode["Ciclosport"] = (ushort)77;
        nameToCode["Powerbahn"] = (ushort)78;
        nameToCode["AcornProjectsAps"] = (ushort)79;
        nameToCode["Lifebeam"] = (ushort)80;
        nameToCode["Bontrager"] = (ushort)81;
        nameToCode["Wellgo"] = (ushort)82;
        nameToCode["Scosche"] = (ushort)83;
        nameToCode["Magura"] = (ushort)84;
        nameToCode["Woodway"] = (ushort)85;
        nameToCode["Elite"] = (ushort)86;
        nameToCode["NielsenKellerman"] = (ushort)87;
        nameToCode["DkCity"] = (ushort)88;
        nameToCode["Tacx"] = (ushort)89;
        nameToCode["DirectionTechnology"] = (ushort)90;
        nameToCode["Magtonic"] = (ushort)91;
        // As with the entry above, the leading underscore is part of the key and has to be
        // supplied by the caller.
        nameToCode["_1partcarbon"] = (ushort)92;
        nameToCode["InsideRideTechnologies"] = (ushort)93;
        nameToCode["SoundOfMotion"] = (ushort)94;
        nameToCode["Stryd"] = (ushort)95;
        nameToCode["Icg"] = (ushort)96;
        nameToCode["MiPulse"] = (ushort)97;
        nameToCode["BsxAthletics"] = (ushort)98;
        nameToCode["Look"] = (ushort)99;
        nameToCode["CampagnoloSrl"] = (ushort)100;
        nameToCode["BodyBikeSmart"] = (ushort)101;
        nameToCode["Praxisworks"] = (ushort)102;
        nameToCode["LimitsTechnology"] = (ushort)103;
        nameToCode["TopactionTechnology"] = (ushort)104;
        nameToCode["Cosinuss"] = (ushort)105;
        nameToCode["Fitcare"] = (ushort)106;
        nameToCode["Magene"] = (ushort)107;
        nameToCode["GiantManufacturingCo"] = (ushort)108;
        nameToCode["Tigrasport"] = (ushort)109;
        nameToCode["Salutron"] = (ushort)110;
        nameToCode["Technogym"] = (ushort)111;
        nameToCode["BrytonSensors"] = (ushort)112;
        nameToCode["LatitudeLimited"] = (ushort)113;
        nameToCode["SoaringTechnology"] = (ushort)114;
        nameToCode["Igpsport"] = (ushort)115;
        nameToCode["Thinkrider"] = (ushort)116;
        nameToCode["GopherSport"] = (ushort)117;
        nameToCode["Waterrower"] = (ushort)118;
        nameToCode["Orangetheory"] = (ushort)119;
        nameToCode["Inpeak"] = (ushort)120;
        nameToCode["Kinetic"] = (ushort)121;
        nameToCode["JohnsonHealthTech"] = (ushort)122;
        nameToCode["PolarElectro"] = (ushort)123;
        nameToCode["Seesense"] = (ushort)124;
        nameToCode["NciTechnology"] = (ushort)125;
        nameToCode["Iqsquare"] = (ushort)126;
        nameToCode["Leomo"] = (ushort)127;
        nameToCode["IfitCom"] = (ushort)128;
        nameToCode["CorosByte"] = (ushort)129;
        nameToCode["VersaDesign"] = (ushort)130;
        nameToCode["Chileaf"] = (ushort)131;
        nameToCode["Cycplus"] = (ushort)132;
        nameToCode["GravaaByte"] = (ushort)133;
        nameToCode["Sigeyi"] = (ushort)134;
        nameToCode["Coospo"] = (ushort)135;
        nameToCode["Geoid"] = (ushort)136;
        nameToCode["Bosch"] = (ushort)137;
        nameToCode["Kyto"] = (ushort)138;
        nameToCode["KineticSports"] = (ushort)139;
        nameToCode["DecathlonByte"] = (ushort)140;
        nameToCode["TqSystems"] = (ushort)141;
        nameToCode["TagHeuer"] = (ushort)142;
        nameToCode["KeiserFitness"] = (ushort)143;
        nameToCode["ZwiftByte"] = (ushort)144;
        nameToCode["PorscheEp"] = (ushort)145;
        nameToCode["Blackbird"] = (ushort)146;
        nameToCode["MeilanByte"] = (ushort)147;
        nameToCode["Ezon"] = (ushort)148;
        nameToCode["Laisi"] = (ushort)149;
        nameToCode["Myzone"] = (ushort)150;
        nameToCode["Abawo"] = (ushort)151;
        nameToCode["Bafang"] = (ushort)152;
        nameToCode["LuhongTechnology"] = (ushort)153;
        // Development keeps code 255 here too, matching the code-to-name entry, so a round trip
        // from 255 to a name and back returns 255.
        nameToCode["Development"] = (ushort)255;
        nameToCode["Healthandlife"] = (ushort)257;
        nameToCode["Lezyne"] = (ushort)258;
        nameToCode["ScribeLabs"] = (ushort)259;
        nameToCode["Zwift"] = (ushort)260;
        nameToCode["Watteam"] = (ushort)261;
        nameToCode["Recon"] = (ushort)262;
        nameToCode["FaveroElectronics"] = (ushort)263;
        nameToCode["Dynovelo"] = (ushort)264;
        nameToCode["Strava"] = (ushort)265;
        nameToCode["Precor"] = (ushort)266;
        nameToCode["Bryton"] = (ushort)267;
        nameToCode["Sram"] = (ushort)268;
        nameToCode["Navman"] = (ushort)269;
        nameToCode["Cobi"] = (ushort)270;
        nameToCode["Spivi"] = (ushort)271;
        nameToCode["MioMagellan"] = (ushort)272;
        nameToCode["Evesports"] = (ushort)273;
        nameToCode["SensitivusGauge"] = (ushort)274;
        nameToCode["Podoon"] = (ushort)275;
        nameToCode["LifeTimeFitness"] = (ushort)276;
        nameToCode["FalcoEMotors"] = (ushort)277;
        nameToCode["Minoura"] = (ushort)278;
        nameToCode["Cycliq"] = (ushort)279;
        nameToCode["Luxottica"] = (ushort)280;
        nameToCode["TrainerRoad"] = (ushort)281;
        nameToCode["TheSufferfest"] = (ushort)282;
        nameToCode["Fullspeedahead"] = (ushort)283;
        nameToCode["Virtualtraining"] = (ushort)284;
        nameToCode["Feedbacksports"] = (ushort)285;
        nameToCode["Omata"] = (ushort)286;
        nameToCode["Vdo"] = (ushort)287;
        nameToCode["Magneticdays"] = (ushort)288;
        nameToCode["Hammerhead"] = (ushort)289;
        nameToCode["KineticByKurt"] = (ushort)290;
        nameToCode["Shapelog"] = (ushort)291;
        nameToCode["Dabuziduo"] = (ushort)292;
        nameToCode["Jetblack"] = (ushort)293;
        nameToCode["Coros"] = (ushort)294;
        nameToCode["Virtugo"] = (ushort)295;
        nameToCode["Velosense"] = (ushort)296;
        nameToCode["Cycligentinc"] = (ushort)297;
        nameToCode["Trailforks"] = (ushort)298;
        nameToCode["MahleEbikemotion"] = (ushort)299;
        nameToCode["Nurvv"] = (ushort)300;
        nameToCode["Microprogram"] = (ushort)301;
        nameToCode["Zone5cloud"] = (ushort)302;
        nameToCode["Greenteg"] = (ushort)303;
        nameToCode["YamahaMotors"] = (ushort)304;
        nameToCode["Whoop"] = (ushort)305;
        nameToCode["Gravaa"] = (ushort)306;
        nameToCode["Onelap"] = (ushort)307;
        nameToCode["MonarkExercise"] = (ushort)308;
        nameToCode["Form"] = (ushort)309;
        nameToCode["Decathlon"] = (ushort)310;
        nameToCode["Syncros"] = (ushort)311;
        nameToCode["Heatup"] = (ushort)312;
        nameToCode["Cannondale"] = (ushort)313;
        nameToCode["TrueFitness"] = (ushort)314;
        nameToCode["RGTCycling"] = (ushort)315;
        nameToCode["Vasa"] = (ushort)316;
        nameToCode["RaceRepublic"] = (ushort)317;
        nameToCode["Fazua"] = (ushort)318;
        nameToCode["OrekaTraining"] = (ushort)319;
        nameToCode["Lsec"] = (ushort)320;
        nameToCode["LululemonStudio"] = (ushort)321;
        nameToCode["Shanyue"] = (ushort)322;
        nameToCode["SpinningMda"] = (ushort)323;
        nameToCode["Hilldating"] = (ushort)324;
        nameToCode["AeroSensor"] = (ushort)325;
        nameToCode["Nike"] = (ushort)326;
        nameToCode["Magicshine"] = (ushort)327;
        nameToCode["Ictrainer"] = (ushort)328;
        nameToCode["AbsoluteCycling"] = (ushort)329;
        nameToCode["EoSwimbetter"] = (ushort)330;
        nameToCode["Mywhoosh"] = (ushort)331;
        nameToCode["Ravemen"] = (ushort)332;
        nameToCode["TektroRacingProducts"] = (ushort)333;
        nameToCode["DaradInnovationCorporation"] = (ushort)334;
        nameToCode["Cycloptim"] = (ushort)335;
        // Runna is 337, so 336 has no name in either direction.
        nameToCode["Runna"] = (ushort)337;
        nameToCode["Actigraphcorp"] = (ushort)5759;
        // Invalid maps to 65535, the same value held as a key in codeToName, so this entry
        // round-trips like the others.
        nameToCode["Invalid"] = (ushort)65535;

        // Passes false where the enum-backed methods pass true, and hands over the hand-built
        // codeToName dictionary instead of enum names. The mapper ignores its argument and returns
        // null for every string, so turning a name into a code for manufacturers has to go through
        // nameToCode.
        return new ProfileTypeInfo(false, codeToName, nameToCode, _ => null);
    }

    /// <summary>
    /// Builds the MaxMetCategory lookup. Names for codes come from the MaxMetCategory enum, while
    /// name-to-code uses the byte table written out below.
    /// </summary>
    private static ProfileTypeInfo CreateMaxMetCategoryInfo()
    {
        // Codes are boxed bytes, so unboxing must use byte. Example: a lookup of "cycling" matches
        // "Cycling" through the case-insensitive comparer and returns a boxed byte 1.
        var nameToCode = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        nameToCode["Generic"] = (byte)0;
        nameToCode["Cycling"] = (byte)1;
        // Invalid uses 255, the largest byte value, leaving 2 through 254 without a name in this
        // table.
        nameToCode["Invalid"] = (byte)255;

        // Turns a string into a boxed MaxMetCategory rather than a byte. Enum.TryParse accepts
        // member names and also numeric strings, so "1" parses to the member whose value is 1. "7"
        // parses to (MaxMetCategory)7 even if no member has that value, so a non-null result is
        // not proof that the value is a defined member.
        Func<string, object> mapper = (string s) =>
        {
            MaxMetCategory val;
            // With ignoreCase set to true, "generic" and "GENERIC" both parse the same way.
            // Enum.TryParse returns false for a null, empty or whitespace string, so those inputs
            // reach the null return below rather than throwing.
            if (!Enum.TryParse(s, ignoreCase: true, out val))
            {
                // A null return marks a string that is neither a member name nor a number.
                return null;
            }
            // The enum value is boxed as MaxMetCategory, not byte, so callers get a different
            // boxed type here than from nameToCode for the same name.
            return val;
        };

        // The true flag, the enum-derived names and the parsing mapper go together; the byte codes
        // in nameToCode are typed separately from the enum, so changing either one needs a
        // matching change to the other.
        return new ProfileTypeInfo(
            true,
            ProfileTypeInfo.GetEnumNames<MaxMetCategory>(),
            nameToCode,
            mapper);
    }

    /// <summary>
    /// Builds the MaxMetHeartRateSource lookup in the same shape as the category method. Only the
    /// enum type and the byte codes differ.
    /// </summary>
    private static ProfileTypeInfo CreateMaxMetHeartRateSourceInfo()
    {
        // Whr is 0 and Hrm is 1. A lookup for "hrm" returns a boxed byte 1 because the comparer
        // ignores case.
        var nameToCode = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        nameToCode["Whr"] = (byte)0;
        nameToCode["Hrm"] = (byte)1;
        // Codes 2 through 254 have no name here; 255 is Invalid.
        nameToCode["Invalid"] = (byte)255;

        // Parses into MaxMetHeartRateSource, ignoring case. A numeric string such as "1" is
        // accepted by Enum.TryParse as well as a name.
        Func<string, object> mapper = (string s) =>
        {
            MaxMetHeartRateSource val;
            // Input that is not a member name or a number, including null or empty input, makes
            // TryParse return false.
            if (!Enum.TryParse(s, ignoreCase: true, out val))
            {
                // Null signals that parsing failed; no exception is thrown for a bad name.
                return null;
            }
            // The result is a boxed MaxMetHeartRateSource, not the byte stored in nameToCode.
            return val;
        };

        // Code-to-name names come from the enum itself through GetEnumNames, and only nameToCode
        // is written out here.
        return new ProfileTypeInfo(
            true,
            ProfileTypeInfo.GetEnumNames<MaxMetHeartRateSource>(),
            nameToCode,
            mapper);
    }

    /// <summary>
    /// Builds the MaxMetSpeedSource lookup, which has one more named code than the two methods
    /// before it.
    /// </summary>
    private static ProfileTypeInfo CreateMaxMetSpeedSourceInfo()
    {
        // Codes run 0, 1 and 2, then jump to 255 for Invalid. For example, "connectedgps" finds 1
        // because the comparer ignores case.
        var nameToCode = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        nameToCode["OnboardGps"] = (byte)0;
        nameToCode["ConnectedGps"] = (byte)1;
        nameToCode["Cadence"] = (byte)2;
        // 3 through 254 are unnamed in this dictionary.
        nameToCode["Invalid"] = (byte)255;

        // Parses strings into MaxMetSpeedSource, ignoring case, so "cadence" and "Cadence" give
        // the same boxed enum value.
        Func<string, object> mapper = (string s) =>
        {
            MaxMetSpeedSource val;
            // A failed parse, such as an unknown name, null or an empty string, takes the branch
            // below.
            if (!Enum.TryParse(s, ignoreCase: true, out val))
            {
                // Null signals a failed parse.
                return null;
            }
            // The enum value is returned boxed as MaxMetSpeedSource rather than byte.
            return val;
        };

        // Same construction as the other enum-backed types: the true flag, names from the enum,
        // and the string parser.
        return new ProfileTypeInfo(
            true,
            ProfileTypeInfo.GetEnumNames<MaxMetSpeedSource>(),
            nameToCode,
            mapper);
    }

    /// <summary>
    /// Builds the MesgCount lookup in the same enum-backed pattern as the three methods above.
    /// </summary>
    private static ProfileTypeInfo CreateMesgCountInfo()
    {
        // Byte codes 0 to 2 plus 255. For example, "maxperfiletype" resolves to a boxed byte 2
        // through the case-insensitive comparer.
        var nameToCode = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        nameToCode["NumPerFile"] = (byte)0;
        nameToCode["MaxPerFile"] = (byte)1;
        nameToCode["MaxPerFileType"] = (byte)2;
        // As in the other byte tables, Invalid takes 255, the top of the byte range.
        nameToCode["Invalid"] = (byte)255;

        // Converts a string to a boxed MesgCount, ignoring case; numeric strings are also accepted
        // by Enum.TryParse.
        Func<string, object> mapper = (string s) =>
        {
            MesgCount val;
            // TryParse reports failure for unknown names and for null, empty or whitespace input
            // instead of throwing.
            if (!Enum.TryParse(s, ignoreCase: true, out val))
            {
                // A null return means the string could not be parsed.
                return null;
            }
            // The result is a boxed MesgCount, so its type differs from the boxed byte that
            // nameToCode returns for the same name.
            return val;
        };

        // Completes the MesgCount info with the true flag and names taken from the MesgCount enum
        // through GetEnumNames.
        return new ProfileTypeInfo(
            true,
            ProfileTypeInfo.GetEnumNames<MesgCount>(),
            nameToCode,
            mapper);
    }
}
}
