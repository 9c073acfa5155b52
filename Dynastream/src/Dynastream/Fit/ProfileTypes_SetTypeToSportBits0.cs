using System;
using System.Collections.Generic;

namespace Dynastream.Fit
{
   public static partial class ProfileTypes
   {
      private static ProfileTypeInfo CreateSetTypeInfo()
      {
         var valueToName = new Dictionary<int, string>();
         valueToName[0] = "Rest";
         valueToName[1] = "Active";
         valueToName[255] = "Invalid";
         var nameToValue = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
         nameToValue["Rest"] = (byte)0;
         nameToValue["Active"] = (byte)1;
         nameToValue["Invalid"] = (byte)255;
         return new ProfileTypeInfo(false, valueToName, nameToValue, s => { return null; });
      }

      private static ProfileTypeInfo CreateShoulderPressExerciseNameInfo()
      {
         var valueToName = new Dictionary<int, string>();
         valueToName[0] = "AlternatingDumbbellShoulderPress";
         valueToName[1] = "ArnoldPress";
         valueToName[2] = "BarbellFrontSquatToPushPress";
         valueToName[3] = "BarbellPushPress";
         valueToName[4] = "BarbellShoulderPress";
         valueToName[5] = "DeadCurlPress";
         valueToName[6] = "DumbbellAlternatingShoulderPressAndTwist";
         valueToName[7] = "DumbbellHammerCurlToLungeToPress";
         valueToName[8] = "DumbbellPushPress";
         valueToName[9] = "FloorInvertedShoulderPress";
         valueToName[10] = "WeightedFloorInvertedShoulderPress";
         valueToName[11] = "InvertedShoulderPress";
         valueToName[12] = "WeightedInvertedShoulderPress";
         valueToName[13] = "OneArmPushPress";
         valueToName[14] = "OverheadBarbellPress";
         valueToName[15] = "OverheadDumbbellPress";
         valueToName[16] = "SeatedBarbellShoulderPress";
         valueToName[17] = "SeatedDumbbellShoulderPress";
         valueToName[18] = "SingleArmDumbbellShoulderPress";
         valueToName[19] = "SingleArmStepUpAndPress";
         valueToName[20] = "SmithMachineOverheadPress";
         valueToName[21] = "SplitStanceHammerCurlToPress";
         valueToName[22] = "SwissBallDumbbellShoulderPress";
         valueToName[23] = "WeightPlateFrontRaise";
         valueToName[24] = "DumbbellShoulderPress";
         valueToName[25] = "MilitaryPress";
         valueToName[27] = "StrictPress";
         valueToName[28] = "DumbbellFrontRaise";
         valueToName[29] = "DumbbellCurlToOverheadPressWheelchair";
         valueToName[30] = "ArnoldPressWheelchair";
         valueToName[31] = "OverheadDumbbellPressWheelchair";
         valueToName[65535] = "Invalid";
         var nameToValue = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
         nameToValue["AlternatingDumbbellShoulderPress"] = (ushort)0;
         nameToValue["ArnoldPress"] = (ushort)1;
         nameToValue["BarbellFrontSquatToPushPress"] = (ushort)2;
         nameToValue["BarbellPushPress"] = (ushort)3;
         nameToValue["BarbellShoulderPress"] = (ushort)4;
         nameToValue["DeadCurlPress"] = (ushort)5;
         nameToValue["DumbbellAlternatingShoulderPressAndTwist"] = (ushort)6;
         nameToValue["DumbbellHammerCurlToLungeToPress"] = (ushort)7;
         nameToValue["DumbbellPushPress"] = (ushort)8;
         nameToValue["FloorInvertedShoulderPress"] = (ushort)9;
         nameToValue["WeightedFloorInvertedShoulderPress"] = (ushort)10;
         nameToValue["InvertedShoulderPress"] = (ushort)11;
         nameToValue["WeightedInvertedShoulderPress"] = (ushort)12;
         nameToValue["OneArmPushPress"] = (ushort)13;
         nameToValue["OverheadBarbellPress"] = (ushort)14;
         nameToValue["OverheadDumbbellPress"] = (ushort)15;
         nameToValue["SeatedBarbellShoulderPress"] = (ushort)16;
         nameToValue["SeatedDumbbellShoulderPress"] = (ushort)17;
         nameToValue["SingleArmDumbbellShoulderPress"] = (ushort)18;
         nameToValue["SingleArmStepUpAndPress"] = (ushort)19;
         nameToValue["SmithMachineOverheadPress"] = (ushort)20;
         nameToValue["SplitStanceHammerCurlToPress"] = (ushort)21;
         nameToValue["SwissBallDumbbellShoulderPress"] = (ushort)22;
         nameToValue["WeightPlateFrontRaise"] = (ushort)23;
         nameToValue["DumbbellShoulderPress"] = (ushort)24;
         nameToValue["MilitaryPress"] = (ushort)25;
         nameToValue["StrictPress"] = (ushort)27;
         nameToValue["DumbbellFrontRaise"] = (ushort)28;
         nameToValue["DumbbellCurlToOverheadPressWheelchair"] = (ushort)29;
         nameToValue["ArnoldPressWheelchair"] = (ushort)30;
         nameToValue["OverheadDumbbellPressWheelchair"] = (ushort)31;
         nameToValue["Invalid"] = (ushort)65535;
         return new ProfileTypeInfo(false, valueToName, nameToValue, s => { return null; });
      }

      private static ProfileTypeInfo CreateShoulderStabilityExerciseNameInfo()
      {
         var valueToName = new Dictionary<int, string>();
         valueToName[0] = "_90DegreeCableExternalRotation";
         valueToName[1] = "BandExternalRotation";
         valueToName[2] = "BandInternalRotation";
         valueToName[3] = "BentArmLateralRaiseAndExternalRotation";
         valueToName[4] = "CableExternalRotation";
         valueToName[5] = "DumbbellFacePullWithExternalRotation";
         valueToName[6] = "FloorIRaise";
         valueToName[7] = "WeightedFloorIRaise";
         valueToName[8] = "FloorTRaise";
         valueToName[9] = "WeightedFloorTRaise";
         valueToName[10] = "FloorYRaise";
         valueToName[11] = "WeightedFloorYRaise";
         valueToName[12] = "InclineIRaise";
         valueToName[13] = "WeightedInclineIRaise";
         valueToName[14] = "InclineLRaise";
         valueToName[15] = "WeightedInclineLRaise";
         valueToName[16] = "InclineTRaise";
         valueToName[17] = "WeightedInclineTRaise";
         valueToName[18] = "InclineWRaise";
         valueToName[19] = "WeightedInclineWRaise";
         valueToName[20] = "InclineYRaise";
         valueToName[21] = "WeightedInclineYRaise";
         valueToName[22] = "LyingExternalRotation";
         valueToName[23] = "SeatedDumbbellExternalRotation";
         valueToName[24] = "StandingLRaise";
         valueToName[25] = "SwissBallIRaise";
         valueToName[26] = "WeightedSwissBallIRaise";
         valueToName[27] = "SwissBallTRaise";
         valueToName[28] = "WeightedSwissBallTRaise";
         valueToName[29] = "SwissBallWRaise";
         valueToName[30] = "WeightedSwissBallWRaise";
         valueToName[31] = "SwissBallYRaise";
         valueToName[32] = "WeightedSwissBallYRaise";
         valueToName[33] = "CableInternalRotation";
         valueToName[34] = "LyingInternalRotation";
         valueToName[35] = "SeatedDumbbellInternalRotation";
         valueToName[65535] = "Invalid";
         var nameToValue = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
         nameToValue["_90DegreeCableExternalRotation"] = (ushort)0;
         nameToValue["BandExternalRotation"] = (ushort)1;
         nameToValue["BandInternalRotation"] = (ushort)2;
         nameToValue["BentArmLateralRaiseAndExternalRotation"] = (ushort)3;
         nameToValue["CableExternalRotation"] = (ushort)4;
         nameToValue["DumbbellFacePullWithExternalRotation"] = (ushort)5;
         nameToValue["FloorIRaise"] = (ushort)6;
         nameToValue["WeightedFloorIRaise"] = (ushort)7;
         nameToValue["FloorTRaise"] = (ushort)8;
         nameToValue["WeightedFloorTRaise"] = (ushort)9;
         nameToValue["FloorYRaise"] = (ushort)10;
         nameToValue["WeightedFloorYRaise"] = (ushort)11;
         nameToValue["InclineIRaise"] = (ushort)12;
         nameToValue["WeightedInclineIRaise"] = (ushort)13;
         nameToValue["InclineLRaise"] = (ushort)14;
         nameToValue["WeightedInclineLRaise"] = (ushort)15;
         nameToValue["InclineTRaise"] = (ushort)16;
         nameToValue["WeightedInclineTRaise"] = (ushort)17;
         nameToValue["InclineWRaise"] = (ushort)18;
         nameToValue["WeightedInclineWRaise"] = (ushort)19;
         nameToValue["InclineYRaise"] = (ushort)20;
         nameToValue["WeightedInclineYRaise"] = (ushort)21;
         nameToValue["LyingExternalRotation"] = (ushort)22;
         nameToValue["SeatedDumbbellExternalRotation"] = (ushort)23;
         nameToValue["StandingLRaise"] = (ushort)24;
         nameToValue["SwissBallIRaise"] = (ushort)25;
         nameToValue["WeightedSwissBallIRaise"] = (ushort)26;
         nameToValue["SwissBallTRaise"] = (ushort)27;
         nameToValue["WeightedSwissBallTRaise"] = (ushort)28;
         nameToValue["SwissBallWRaise"] = (ushort)29;
         nameToValue["WeightedSwissBallWRaise"] = (ushort)30;
         nameToValue["SwissBallYRaise"] = (ushort)31;
         nameToValue["WeightedSwissBallYRaise"] = (ushort)32;
         nameToValue["CableInternalRotation"] = (ushort)33;
         nameToValue["LyingInternalRotation"] = (ushort)34;
         nameToValue["SeatedDumbbellInternalRotation"] = (ushort)35;
         nameToValue["Invalid"] = (ushort)65535;
         return new ProfileTypeInfo(false, valueToName, nameToValue, s => { return null; });
      }

      private static ProfileTypeInfo CreateShrugExerciseNameInfo()
      {
         var valueToName = new Dictionary<int, string>();
         valueToName[0] = "BarbellJumpShrug";
         valueToName[1] = "BarbellShrug";
         valueToName[2] = "BarbellUprightRow";
         valueToName[3] = "BehindTheBackSmithMachineShrug";
         valueToName[4] = "DumbbellJumpShrug";
         valueToName[5] = "DumbbellShrug";
         valueToName[6] = "DumbbellUprightRow";
         valueToName[7] = "InclineDumbbellShrug";
         valueToName[8] = "OverheadBarbellShrug";
         valueToName[9] = "OverheadDumbbellShrug";
         valueToName[10] = "ScaptionAndShrug";
         valueToName[11] = "ScapularRetraction";
         valueToName[12] = "SerratusChairShrug";
         valueToName[13] = "WeightedSerratusChairShrug";
         valueToName[14] = "SerratusShrug";
         valueToName[15] = "WeightedSerratusShrug";
         valueToName[16] = "WideGripJumpShrug";
         valueToName[17] = "WideGripBarbellShrug";
         valueToName[18] = "BehindTheBackShrug";
         valueToName[19] = "DumbbellShrugWheelchair";
         valueToName[20] = "ShrugWheelchair";
         valueToName[21] = "ShrugArmDownWheelchair";
         valueToName[22] = "ShrugArmMidWheelchair";
         valueToName[23] = "ShrugArmUpWheelchair";
         valueToName[24] = "UprightRow";
         valueToName[65535] = "Invalid";
         var nameToValue = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
         nameToValue["BarbellJumpShrug"] = (ushort)0;
         nameToValue["BarbellShrug"] = (ushort)1;
         nameToValue["BarbellUprightRow"] = (ushort)2;
         nameToValue["BehindTheBackSmithMachineShrug"] = (ushort)3;
         nameToValue["DumbbellJumpShrug"] = (ushort)4;
         nameToValue["DumbbellShrug"] = (ushort)5;
         nameToValue["DumbbellUprightRow"] = (ushort)6;
         nameToValue["InclineDumbbellShrug"] = (ushort)7;
         nameToValue["OverheadBarbellShrug"] = (ushort)8;
         nameToValue["OverheadDumbbellShrug"] = (ushort)9;
         nameToValue["ScaptionAndShrug"] = (ushort)10;
         nameToValue["ScapularRetraction"] = (ushort)11;
         nameToValue["SerratusChairShrug"] = (ushort)12;
         nameToValue["WeightedSerratusChairShrug"] = (ushort)13;
         nameToValue["SerratusShrug"] = (ushort)14;
         nameToValue["WeightedSerratusShrug"] = (ushort)15;
         nameToValue["WideGripJumpShrug"] = (ushort)16;
         nameToValue["WideGripBarbellShrug"] = (ushort)17;
         nameToValue["BehindTheBackShrug"] = (ushort)18;
         nameToValue["DumbbellShrugWheelchair"] = (ushort)19;
         nameToValue["ShrugWheelchair"] = (ushort)20;
         nameToValue["ShrugArmDownWheelchair"] = (ushort)21;
         nameToValue["ShrugArmMidWheelchair"] = (ushort)22;
         nameToValue["ShrugArmUpWheelchair"] = (ushort)23;
         nameToValue["UprightRow"] = (ushort)24;
         nameToValue["Invalid"] = (ushort)65535;
         return new ProfileTypeInfo(false, valueToName, nameToValue, s => { return null; });
      }

      private static ProfileTypeInfo CreateSideInfo()
      {
         var nameToValue = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
         nameToValue["Right"] = (byte)0;
         nameToValue["Left"] = (byte)1;
         nameToValue["Invalid"] = (byte)255;
         return new ProfileTypeInfo(
                   true,
                   ProfileTypeInfo.GetEnumNames<Side>(),
                   nameToValue,
                   (s) =>
                   {
                      Side result;

                      if (!Enum.TryParse<Side>(s, true, out result))
                      {
                        return null;
                      }

                      return result;
                   });
      }

      private static ProfileTypeInfo CreateSitUpExerciseNameInfo()
      {
         var valueToName = new Dictionary<int, string>();
         valueToName[0] = "AlternatingSitUp";
         valueToName[1] = "WeightedAlternatingSitUp";
         valueToName[2] = "BentKneeVUp";
         valueToName[3] = "WeightedBentKneeVUp";
         valueToName[4] = "ButterflySitUp";
         valueToName[5] = "WeightedButterflySitup";
         valueToName[6] = "CrossPunchRollUp";
         valueToName[7] = "WeightedCrossPunchRollUp";
         valueToName[8] = "CrossedArmsSitUp";
         valueToName[9] = "WeightedCrossedArmsSitUp";
         valueToName[10] = "GetUpSitUp";
         valueToName[11] = "WeightedGetUpSitUp";
         valueToName[12] = "HoveringSitUp";
         valueToName[13] = "WeightedHoveringSitUp";
         valueToName[14] = "KettlebellSitUp";
         valueToName[15] = "MedicineBallAlternatingVUp";
         valueToName[16] = "MedicineBallSitUp";
         valueToName[17] = "MedicineBallVUp";
         valueToName[18] = "ModifiedSitUp";
         valueToName[19] = "NegativeSitUp";
         valueToName[20] = "OneArmFullSitUp";
         valueToName[21] = "RecliningCircle";
         valueToName[22] = "WeightedRecliningCircle";
         valueToName[23] = "ReverseCurlUp";
         valueToName[24] = "WeightedReverseCurlUp";
         valueToName[25] = "SingleLegSwissBallJackknife";
         valueToName[26] = "WeightedSingleLegSwissBallJackknife";
         valueToName[27] = "TheTeaser";
         valueToName[28] = "TheTeaserWeighted";
         valueToName[29] = "ThreePartRollDown";
         valueToName[30] = "WeightedThreePartRollDown";
         valueToName[31] = "VUp";
         valueToName[32] = "WeightedVUp";
         valueToName[33] = "WeightedRussianTwistOnSwissBall";
         valueToName[34] = "WeightedSitUp";
         valueToName[35] = "XAbs";
         valueToName[36] = "WeightedXAbs";
         valueToName[37] = "SitUp";
         valueToName[38] = "GhdSitUps";
         valueToName[39] = "SitUpTurkishGetUp";
         valueToName[40] = "RussianTwistOnSwissBall";
         valueToName[65535] = "Invalid";
         var nameToValue = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
         nameToValue["AlternatingSitUp"] = (ushort)0;
         nameToValue["WeightedAlternatingSitUp"] = (ushort)1;
         nameToValue["BentKneeVUp"] = (ushort)2;
         nameToValue["WeightedBentKneeVUp"] = (ushort)3;
         nameToValue["ButterflySitUp"] = (ushort)4;
         nameToValue["WeightedButterflySitup"] = (ushort)5;
         nameToValue["CrossPunchRollUp"] = (ushort)6;
         nameToValue["WeightedCrossPunchRollUp"] = (ushort)7;
         nameToValue["CrossedArmsSitUp"] = (ushort)8;
         nameToValue["WeightedCrossedArmsSitUp"] = (ushort)9;
         nameToValue["GetUpSitUp"] = (ushort)10;
         nameToValue["WeightedGetUpSitUp"] = (ushort)11;
         nameToValue["HoveringSitUp"] = (ushort)12;
         nameToValue["WeightedHoveringSitUp"] = (ushort)13;
         nameToValue["KettlebellSitUp"] = (ushort)14;
         nameToValue["MedicineBallAlternatingVUp"] = (ushort)15;
         nameToValue["MedicineBallSitUp"] = (ushort)16;
         nameToValue["MedicineBallVUp"] = (ushort)17;
         nameToValue["ModifiedSitUp"] = (ushort)18;
         nameToValue["NegativeSitUp"] = (ushort)19;
         nameToValue["OneArmFullSitUp"] = (ushort)20;
         nameToValue["RecliningCircle"] = (ushort)21;
         nameToValue["WeightedRecliningCircle"] = (ushort)22;
         nameToValue["ReverseCurlUp"] = (ushort)23;
         nameToValue["WeightedReverseCurlUp"] = (ushort)24;
         nameToValue["SingleLegSwissBallJackknife"] = (ushort)25;
         nameToValue["WeightedSingleLegSwissBallJackknife"] = (ushort)26;
         nameToValue["TheTeaser"] = (ushort)27;
         nameToValue["TheTeaserWeighted"] = (ushort)28;
         nameToValue["ThreePartRollDown"] = (ushort)29;
         nameToValue["WeightedThreePartRollDown"] = (ushort)30;
         nameToValue["VUp"] = (ushort)31;
         nameToValue["WeightedVUp"] = (ushort)32;
         nameToValue["WeightedRussianTwistOnSwissBall"] = (ushort)33;
         nameToValue["WeightedSitUp"] = (ushort)34;
         nameToValue["XAbs"] = (ushort)35;
         nameToValue["WeightedXAbs"] = (ushort)36;
         nameToValue["SitUp"] = (ushort)37;
         nameToValue["GhdSitUps"] = (ushort)38;
         nameToValue["SitUpTurkishGetUp"] = (ushort)39;
         nameToValue["RussianTwistOnSwissBall"] = (ushort)40;
         nameToValue["Invalid"] = (ushort)65535;
         return new ProfileTypeInfo(false, valueToName, nameToValue, s => { return null; });
      }

      private static ProfileTypeInfo CreateSledExerciseNameInfo()
      {
         var valueToName = new Dictionary<int, string>();
         valueToName[0] = "BackwardDrag";
         valueToName[1] = "ChestPress";
         valueToName[2] = "ForwardDrag";
         valueToName[3] = "LowPush";
         valueToName[4] = "Push";
         valueToName[5] = "Row";
         valueToName[65535] = "Invalid";
         var nameToValue = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
         nameToValue["BackwardDrag"] = (ushort)0;
         nameToValue["ChestPress"] = (ushort)1;
         nameToValue["ForwardDrag"] = (ushort)2;
         nameToValue["LowPush"] = (ushort)3;
         nameToValue["Push"] = (ushort)4;
         nameToValue["Row"] = (ushort)5;
         nameToValue["Invalid"] = (ushort)65535;
         return new ProfileTypeInfo(false, valueToName, nameToValue, s => { return null; });
      }

      private static ProfileTypeInfo CreateSledgeHammerExerciseNameInfo()
      {
         var valueToName = new Dictionary<int, string>();
         valueToName[0] = "LateralSwing";
         valueToName[1] = "HammerSlam";
         valueToName[65535] = "Invalid";
         var nameToValue = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
         nameToValue["LateralSwing"] = (ushort)0;
         nameToValue["HammerSlam"] = (ushort)1;
         nameToValue["Invalid"] = (ushort)65535;
         return new ProfileTypeInfo(false, valueToName, nameToValue, s => { return null; });
      }

      private static ProfileTypeInfo CreateSleepDisruptionSeverityInfo()
      {
         var nameToValue = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
         nameToValue["None"] = (byte)0;
         nameToValue["Low"] = (byte)1;
         nameToValue["Medium"] = (byte)2;
         nameToValue["High"] = (byte)3;
         nameToValue["Invalid"] = (byte)255;
         return new ProfileTypeInfo(
                   true,
                   ProfileTypeInfo.GetEnumNames<SleepDisruptionSeverity>(),
                   nameToValue,
                   (s) =>
                   {
                      SleepDisruptionSeverity result;

                      if (!Enum.TryParse<SleepDisruptionSeverity>(s, true, out result))
                      {
                        return null;
                      }

                      return result;
                   });
      }

      private static ProfileTypeInfo CreateSleepLevelInfo()
      {
         var nameToValue = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
         nameToValue["Unmeasurable"] = (byte)0;
         nameToValue["Awake"] = (byte)1;
         nameToValue["Light"] = (byte)2;
         nameToValue["Deep"] = (byte)3;
         nameToValue["Rem"] = (byte)4;
         nameToValue["Invalid"] = (byte)255;
         return new ProfileTypeInfo(
                   true,
                   ProfileTypeInfo.GetEnumNames<SleepLevel>(),
                   nameToValue,
                   (s) =>
                   {
                      SleepLevel result;

                      if (!Enum.TryParse<SleepLevel>(s, true, out result))
                      {
                        return null;
                      }

                      return result;
                   });
      }

      private static ProfileTypeInfo CreateSourceTypeInfo()
      {
         var nameToValue = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
         nameToValue["Ant"] = (byte)0;
         nameToValue["Antplus"] = (byte)1;
         nameToValue["Bluetooth"] = (byte)2;
         nameToValue["BluetoothLowEnergy"] = (byte)3;
         nameToValue["Wifi"] = (byte)4;
         nameToValue["Local"] = (byte)5;
         nameToValue["Invalid"] = (byte)255;
         return new ProfileTypeInfo(
                   true,
                   ProfileTypeInfo.GetEnumNames<SourceType>(),
                   nameToValue,
                   (s) =>
                   {
                      SourceType result;

                      if (!Enum.TryParse<SourceType>(s, true, out result))
                      {
                        return null;
                      }

                      return result;
                   });
      }

      private static ProfileTypeInfo CreateSplitTypeInfo()
      {
         var nameToValue = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
         nameToValue["AscentSplit"] = (byte)1;
         nameToValue["DescentSplit"] = (byte)2;
         nameToValue["IntervalActive"] = (byte)3;
         nameToValue["IntervalRest"] = (byte)4;
         nameToValue["IntervalWarmup"] = (byte)5;
         nameToValue["IntervalCooldown"] = (byte)6;
         nameToValue["IntervalRecovery"] = (byte)7;
         nameToValue["IntervalOther"] = (byte)8;
         nameToValue["ClimbActive"] = (byte)9;
         nameToValue["ClimbRest"] = (byte)10;
         nameToValue["SurfActive"] = (byte)11;
         nameToValue["RunActive"] = (byte)12;
         nameToValue["RunRest"] = (byte)13;
         nameToValue["WorkoutRound"] = (byte)14;
         nameToValue["RwdRun"] = (byte)17;
         nameToValue["RwdWalk"] = (byte)18;
         nameToValue["WindsurfActive"] = (byte)21;
         nameToValue["RwdStand"] = (byte)22;
         nameToValue["Transition"] = (byte)23;
         nameToValue["SkiLiftSplit"] = (byte)28;
         nameToValue["SkiRunSplit"] = (byte)29;
         nameToValue["Invalid"] = (byte)255;
         return new ProfileTypeInfo(
                   true,
                   ProfileTypeInfo.GetEnumNames<SplitType>(),
                   nameToValue,
                   (s) =>
                   {
                      SplitType result;

                      if (!Enum.TryParse<SplitType>(s, true, out result))
                      {
                        return null;
                      }

                      return result;
                   });
      }

      private static ProfileTypeInfo CreateSpo2MeasurementTypeInfo()
      {
         var nameToValue = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
         nameToValue["OffWrist"] = (byte)0;
         nameToValue["SpotCheck"] = (byte)1;
         nameToValue["ContinuousCheck"] = (byte)2;
         nameToValue["Periodic"] = (byte)3;
         nameToValue["Invalid"] = (byte)255;
         return new ProfileTypeInfo(
                   true,
                   ProfileTypeInfo.GetEnumNames<Spo2MeasurementType>(),
                   nameToValue,
                   (s) =>
                   {
                      Spo2MeasurementType result;

                      if (!Enum.TryParse<Spo2MeasurementType>(s, true, out result))
                      {
                        return null;
                      }

                      return result;
                   });
      }

      private static ProfileTypeInfo CreateSportInfo()
      {
         var nameToValue = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
         nameToValue["Generic"] = (byte)0;
         nameToValue["Running"] = (byte)1;
         nameToValue["Cycling"] = (byte)2;
         nameToValue["Transition"] = (byte)3;
         nameToValue["FitnessEquipment"] = (byte)4;
         nameToValue["Swimming"] = (byte)5;
         nameToValue["Basketball"] = (byte)6;
         nameToValue["Soccer"] = (byte)7;
         nameToValue["Tennis"] = (byte)8;
         nameToValue["AmericanFootball"] = (byte)9;
         nameToValue["Training"] = (byte)10;
         nameToValue["Walking"] = (byte)11;
         nameToValue["CrossCountrySkiing"] = (byte)12;
         nameToValue["AlpineSkiing"] = (byte)13;
         nameToValue["Snowboarding"] = (byte)14;
         nameToValue["Rowing"] = (byte)15;
         nameToValue["Mountaineering"] = (byte)16;
         nameToValue["Hiking"] = (byte)17;
         nameToValue["Multisport"] = (byte)18;
         nameToValue["Paddling"] = (byte)19;
         nameToValue["Flying"] = (byte)20;
         nameToValue["EBiking"] = (byte)21;
         nameToValue["Motorcycling"] = (byte)22;
         nameToValue["Boating"] = (byte)23;
         nameToValue["Driving"] = (byte)24;
         nameToValue["Golf"] = (byte)25;
         nameToValue["HangGliding"] = (byte)26;
         nameToValue["HorsebackRiding"] = (byte)27;
         nameToValue["Hunting"] = (byte)28;
         nameToValue["Fishing"] = (byte)29;
         nameToValue["InlineSkating"] = (byte)30;
         nameToValue["RockClimbing"] = (byte)31;
         nameToValue["Sailing"] = (byte)32;
         nameToValue["IceSkating"] = (byte)33;
         nameToValue["SkyDiving"] = (byte)34;
         nameToValue["Snowshoeing"] = (byte)35;
         nameToValue["Snowmobiling"] = (byte)36;
         nameToValue["StandUpPaddleboarding"] = (byte)37;
         nameToValue["Surfing"] = (byte)38;
         nameToValue["Wakeboarding"] = (byte)39;
         nameToValue["WaterSkiing"] = (byte)40;
         nameToValue["Kayaking"] = (byte)41;
         nameToValue["Rafting"] = (byte)42;
         nameToValue["Windsurfing"] = (byte)43;
         nameToValue["Kitesurfing"] = (byte)44;
         nameToValue["Tactical"] = (byte)45;
         nameToValue["Jumpmaster"] = (byte)46;
         nameToValue["Boxing"] = (byte)47;
         nameToValue["FloorClimbing"] = (byte)48;
         nameToValue["Baseball"] = (byte)49;
         nameToValue["Diving"] = (byte)53;
         nameToValue["Hiit"] = (byte)62;
         nameToValue["Racket"] = (byte)64;
         nameToValue["WheelchairPushWalk"] = (byte)65;
         nameToValue["WheelchairPushRun"] = (byte)66;
         nameToValue["Meditation"] = (byte)67;
         nameToValue["DiscGolf"] = (byte)69;
         nameToValue["Cricket"] = (byte)71;
         nameToValue["Rugby"] = (byte)72;
         nameToValue["Hockey"] = (byte)73;
         nameToValue["Lacrosse"] = (byte)74;
         nameToValue["Volleyball"] = (byte)75;
         nameToValue["WaterTubing"] = (byte)76;
         nameToValue["Wakesurfing"] = (byte)77;
         nameToValue["MixedMartialArts"] = (byte)80;
         nameToValue["Snorkeling"] = (byte)82;
         nameToValue["Dance"] = (byte)83;
         nameToValue["JumpRope"] = (byte)84;
         nameToValue["All"] = (byte)254;
         nameToValue["Invalid"] = (byte)255;
         return new ProfileTypeInfo(
                   true,
                   ProfileTypeInfo.GetEnumNames<Sport>(),
                   nameToValue,
                   (s) =>
                   {
                      Sport result;

                      if (!Enum.TryParse<Sport>(s, true, out result))
                      {
                        return null;
                      }

                      return result;
                   });
      }

      private static ProfileTypeInfo CreateSportBits0Info()
      {
         var valueToName = new Dictionary<int, string>();
         valueToName[1] = "Generic";
         valueToName[2] = "Running";
         valueToName[4] = "Cycling";
         valueToName[8] = "Transition";
         valueToName[16] = "FitnessEquipment";
         valueToName[32] = "Swimming";
         valueToName[64] = "Basketball";
         valueToName[128] = "Soccer";
         valueToName[0] = "Invalid";
         var nameToValue = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
         nameToValue["Generic"] = (byte)1;
         nameToValue["Running"] = (byte)2;
         nameToValue["Cycling"] = (byte)4;
         nameToValue["Transition"] = (byte)8;
         nameToValue["FitnessEquipment"] = (byte)16;
         nameToValue["Swimming"] = (byte)32;
         nameToValue["Basketball"] = (byte)64;
         nameToValue["Soccer"] = (byte)128;
         nameToValue["Invalid"] = (byte)0;
         return new ProfileTypeInfo(false, valueToName, nameToValue, s => { return null; });
      }

   }
}
