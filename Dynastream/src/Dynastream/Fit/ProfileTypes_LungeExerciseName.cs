/*
 * Builds the lookup data that translates LungeExerciseName codes to and from their text names, and
 * hands it to a ProfileTypeInfo. The method fills two tables that list the same names in the same
 * order. One runs from numeric code to name and the other from name back to code. It pairs them
 * with a text parser that accepts no input and passes all three to the ProfileTypeInfo
 * constructor. Nothing is cached here, so each call builds fresh dictionaries.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Dynastream.Fit
{
    /// <summary>
    /// Implements the LungeExerciseName profile type.
    /// </summary>
    public static partial class ProfileTypes
    {
        /// <summary>
        /// This method is private, so only code inside ProfileTypes, in any of its partial parts,
        /// can call it. Both tables must list exactly the same entries for a value-to-name-to-value
        /// round trip to work. Take WalkingLunge as an example: its code finds "WalkingLunge" in
        /// the first table, and that name finds the same code, boxed as ushort, in the second. A
        /// new exercise added to only one table breaks that round trip in one direction.
        /// </summary>
        private static ProfileTypeInfo CreateLungeExerciseNameInfo()
        {
            // Keys are the numeric codes, widened to int, and values are the exact names. The
            // collection initializer calls Add for each entry, so two constants that share a code
            // make the constructor throw ArgumentException at run time instead of silently keeping
            // one name. Invalid is listed like any other entry, so the invalid code has the name
            // "Invalid" rather than no entry. A code with no entry here simply has no name in this
            // table.
            var lookupValues = new Dictionary<int, string>()
            {
                { LungeExerciseName.OverheadLunge, "OverheadLunge" },
                { LungeExerciseName.LungeMatrix, "LungeMatrix" },
                { LungeExerciseName.WeightedLungeMatrix, "WeightedLungeMatrix" },
                { LungeExerciseName.AlternatingBarbellForwardLunge, "AlternatingBarbellForwardLunge" },
                { LungeExerciseName.AlternatingDumbbellLungeWithReach, "AlternatingDumbbellLungeWithReach" },
                { LungeExerciseName.BackFootElevatedDumbbellSplitSquat, "BackFootElevatedDumbbellSplitSquat" },
                { LungeExerciseName.BarbellBoxLunge, "BarbellBoxLunge" },
                { LungeExerciseName.BarbellBulgarianSplitSquat, "BarbellBulgarianSplitSquat" },
                { LungeExerciseName.BarbellCrossoverLunge, "BarbellCrossoverLunge" },
                { LungeExerciseName.BarbellFrontSplitSquat, "BarbellFrontSplitSquat" },
                { LungeExerciseName.BarbellLunge, "BarbellLunge" },
                { LungeExerciseName.BarbellReverseLunge, "BarbellReverseLunge" },
                { LungeExerciseName.BarbellSideLunge, "BarbellSideLunge" },
                { LungeExerciseName.BarbellSplitSquat, "BarbellSplitSquat" },
                { LungeExerciseName.CoreControlRearLunge, "CoreControlRearLunge" },
                { LungeExerciseName.DiagonalLunge, "DiagonalLunge" },
                { LungeExerciseName.DropLunge, "DropLunge" },
                { LungeExerciseName.DumbbellBoxLunge, "DumbbellBoxLunge" },
                { LungeExerciseName.DumbbellBulgarianSplitSquat, "DumbbellBulgarianSplitSquat" },
                { LungeExerciseName.DumbbellCrossoverLunge, "DumbbellCrossoverLunge" },
                { LungeExerciseName.DumbbellDiagonalLunge, "DumbbellDiagonalLunge" },
                { LungeExerciseName.DumbbellLunge, "DumbbellLunge" },
                { LungeExerciseName.DumbbellLungeAndRotation, "DumbbellLungeAndRotation" },
                { LungeExerciseName.DumbbellOverheadBulgarianSplitSquat, "DumbbellOverheadBulgarianSplitSquat" },
                { LungeExerciseName.DumbbellReverseLungeToHighKneeAndPress, "DumbbellReverseLungeToHighKneeAndPress" },
                { LungeExerciseName.DumbbellSideLunge, "DumbbellSideLunge" },
                { LungeExerciseName.ElevatedFrontFootBarbellSplitSquat, "ElevatedFrontFootBarbellSplitSquat" },
                { LungeExerciseName.FrontFootElevatedDumbbellSplitSquat, "FrontFootElevatedDumbbellSplitSquat" },
                { LungeExerciseName.GunslingerLunge, "GunslingerLunge" },
                { LungeExerciseName.LawnmowerLunge, "LawnmowerLunge" },
                { LungeExerciseName.LowLungeWithIsometricAdduction, "LowLungeWithIsometricAdduction" },
                { LungeExerciseName.LowSideToSideLunge, "LowSideToSideLunge" },
                { LungeExerciseName.Lunge, "Lunge" },
                { LungeExerciseName.WeightedLunge, "WeightedLunge" },
                { LungeExerciseName.LungeWithArmReach, "LungeWithArmReach" },
                { LungeExerciseName.LungeWithDiagonalReach, "LungeWithDiagonalReach" },
                { LungeExerciseName.LungeWithSideBend, "LungeWithSideBend" },
                { LungeExerciseName.OffsetDumbbellLunge, "OffsetDumbbellLunge" },
                { LungeExerciseName.OffsetDumbbellReverseLunge, "OffsetDumbbellReverseLunge" },
                { LungeExerciseName.OverheadBulgarianSplitSquat, "OverheadBulgarianSplitSquat" },
                { LungeExerciseName.OverheadDumbbellReverseLunge, "OverheadDumbbellReverseLunge" },
                { LungeExerciseName.OverheadDumbbellSplitSquat, "OverheadDumbbellSplitSquat" },
                { LungeExerciseName.OverheadLungeWithRotation, "OverheadLungeWithRotation" },
                { LungeExerciseName.ReverseBarbellBoxLunge, "ReverseBarbellBoxLunge" },
                { LungeExerciseName.ReverseBoxLunge, "ReverseBoxLunge" },
                { LungeExerciseName.ReverseDumbbellBoxLunge, "ReverseDumbbellBoxLunge" },
                { LungeExerciseName.ReverseDumbbellCrossoverLunge, "ReverseDumbbellCrossoverLunge" },
                { LungeExerciseName.ReverseDumbbellDiagonalLunge, "ReverseDumbbellDiagonalLunge" },
                { LungeExerciseName.ReverseLungeWithReachBack, "ReverseLungeWithReachBack" },
                { LungeExerciseName.WeightedReverseLungeWithReachBack, "WeightedReverseLungeWithReachBack" },
                { LungeExerciseName.ReverseLungeWithTwistAndOverheadReach, "ReverseLungeWithTwistAndOverheadReach" },
                { LungeExerciseName.WeightedReverseLungeWithTwistAndOverheadReach, "WeightedReverseLungeWithTwistAndOverheadReach" },
                { LungeExerciseName.ReverseSlidingBoxLunge, "ReverseSlidingBoxLunge" },
                { LungeExerciseName.WeightedReverseSlidingBoxLunge, "WeightedReverseSlidingBoxLunge" },
                { LungeExerciseName.ReverseSlidingLunge, "ReverseSlidingLunge" },
                { LungeExerciseName.WeightedReverseSlidingLunge, "WeightedReverseSlidingLunge" },
                { LungeExerciseName.RunnersLungeToBalance, "RunnersLungeToBalance" },
                { LungeExerciseName.WeightedRunnersLungeToBalance, "WeightedRunnersLungeToBalance" },
                { LungeExerciseName.ShiftingSideLunge, "ShiftingSideLunge" },
                { LungeExerciseName.SideAndCrossoverLunge, "SideAndCrossoverLunge" },
                { LungeExerciseName.WeightedSideAndCrossoverLunge, "WeightedSideAndCrossoverLunge" },
                { LungeExerciseName.SideLunge, "SideLunge" },
                { LungeExerciseName.WeightedSideLunge, "WeightedSideLunge" },
                { LungeExerciseName.SideLungeAndPress, "SideLungeAndPress" },
                { LungeExerciseName.SideLungeJumpOff, "SideLungeJumpOff" },
                { LungeExerciseName.SideLungeSweep, "SideLungeSweep" },
                { LungeExerciseName.WeightedSideLungeSweep, "WeightedSideLungeSweep" },
                { LungeExerciseName.SideLungeToCrossoverTap, "SideLungeToCrossoverTap" },
                { LungeExerciseName.WeightedSideLungeToCrossoverTap, "WeightedSideLungeToCrossoverTap" },
                { LungeExerciseName.SideToSideLungeChops, "SideToSideLungeChops" },
                { LungeExerciseName.WeightedSideToSideLungeChops, "WeightedSideToSideLungeChops" },
                { LungeExerciseName.SiffJumpLunge, "SiffJumpLunge" },
                { LungeExerciseName.WeightedSiffJumpLunge, "WeightedSiffJumpLunge" },
                { LungeExerciseName.SingleArmReverseLungeAndPress, "SingleArmReverseLungeAndPress" },
                { LungeExerciseName.SlidingLateralLunge, "SlidingLateralLunge" },
                { LungeExerciseName.WeightedSlidingLateralLunge, "WeightedSlidingLateralLunge" },
                { LungeExerciseName.WalkingBarbellLunge, "WalkingBarbellLunge" },
                { LungeExerciseName.WalkingDumbbellLunge, "WalkingDumbbellLunge" },
                { LungeExerciseName.WalkingLunge, "WalkingLunge" },
                { LungeExerciseName.WeightedWalkingLunge, "WeightedWalkingLunge" },
                { LungeExerciseName.WideGripOverheadBarbellSplitSquat, "WideGripOverheadBarbellSplitSquat" },
                { LungeExerciseName.AlternatingDumbbellLunge, "AlternatingDumbbellLunge" },
                { LungeExerciseName.DumbbellReverseLunge, "DumbbellReverseLunge" },
                { LungeExerciseName.OverheadDumbbellLunge, "OverheadDumbbellLunge" },
                { LungeExerciseName.ScissorPowerSwitch, "ScissorPowerSwitch" },
                { LungeExerciseName.DumbbellOverheadWalkingLunge, "DumbbellOverheadWalkingLunge" },
                { LungeExerciseName.CurtsyLunge, "CurtsyLunge" },
                { LungeExerciseName.WeightedCurtsyLunge, "WeightedCurtsyLunge" },
                { LungeExerciseName.WeightedShiftingSideLunge, "WeightedShiftingSideLunge" },
                { LungeExerciseName.WeightedSideLungeAndPress, "WeightedSideLungeAndPress" },
                { LungeExerciseName.WeightedSideLungeJumpOff, "WeightedSideLungeJumpOff" },
                { LungeExerciseName.Invalid, "Invalid" },
            };

            // Lookups by name use ordinal, case-insensitive comparison, so "walkinglunge" and
            // "WALKINGLUNGE" both find the WalkingLunge code without regard to the current
            // culture. Because of that comparer, two names that differ only in letter case would
            // collide and make Add throw. Each value is a ushort boxed as object, so a caller that
            // reads one must unbox it as ushort. Unboxing it straight to int throws
            // InvalidCastException.
            var lookupNames = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
            {
                { "OverheadLunge", (ushort)LungeExerciseName.OverheadLunge },
                { "LungeMatrix", (ushort)LungeExerciseName.LungeMatrix },
                { "WeightedLungeMatrix", (ushort)LungeExerciseName.WeightedLungeMatrix },
                { "AlternatingBarbellForwardLunge", (ushort)LungeExerciseName.AlternatingBarbellForwardLunge },
                { "AlternatingDumbbellLungeWithReach", (ushort)LungeExerciseName.AlternatingDumbbellLungeWithReach },
                { "BackFootElevatedDumbbellSplitSquat", (ushort)LungeExerciseName.BackFootElevatedDumbbellSplitSquat },
                { "BarbellBoxLunge", (ushort)LungeExerciseName.BarbellBoxLunge },
                { "BarbellBulgarianSplitSquat", (ushort)LungeExerciseName.BarbellBulgarianSplitSquat },
                { "BarbellCrossoverLunge", (ushort)LungeExerciseName.BarbellCrossoverLunge },
                { "BarbellFrontSplitSquat", (ushort)LungeExerciseName.BarbellFrontSplitSquat },
                { "BarbellLunge", (ushort)LungeExerciseName.BarbellLunge },
                { "BarbellReverseLunge", (ushort)LungeExerciseName.BarbellReverseLunge },
                { "BarbellSideLunge", (ushort)LungeExerciseName.BarbellSideLunge },
                { "BarbellSplitSquat", (ushort)LungeExerciseName.BarbellSplitSquat },
                { "CoreControlRearLunge", (ushort)LungeExerciseName.CoreControlRearLunge },
                { "DiagonalLunge", (ushort)LungeExerciseName.DiagonalLunge },
                { "DropLunge", (ushort)LungeExerciseName.DropLunge },
                { "DumbbellBoxLunge", (ushort)LungeExerciseName.DumbbellBoxLunge },
                { "DumbbellBulgarianSplitSquat", (ushort)LungeExerciseName.DumbbellBulgarianSplitSquat },
                { "DumbbellCrossoverLunge", (ushort)LungeExerciseName.DumbbellCrossoverLunge },
                { "DumbbellDiagonalLunge", (ushort)LungeExerciseName.DumbbellDiagonalLunge },
                { "DumbbellLunge", (ushort)LungeExerciseName.DumbbellLunge },
                { "DumbbellLungeAndRotation", (ushort)LungeExerciseName.DumbbellLungeAndRotation },
                { "DumbbellOverheadBulgarianSplitSquat", (ushort)LungeExerciseName.DumbbellOverheadBulgarianSplitSquat },
                { "DumbbellReverseLungeToHighKneeAndPress", (ushort)LungeExerciseName.DumbbellReverseLungeToHighKneeAndPress },
                { "DumbbellSideLunge", (ushort)LungeExerciseName.DumbbellSideLunge },
                { "ElevatedFrontFootBarbellSplitSquat", (ushort)LungeExerciseName.ElevatedFrontFootBarbellSplitSquat },
                { "FrontFootElevatedDumbbellSplitSquat", (ushort)LungeExerciseName.FrontFootElevatedDumbbellSplitSquat },
                { "GunslingerLunge", (ushort)LungeExerciseName.GunslingerLunge },
                { "LawnmowerLunge", (ushort)LungeExerciseName.LawnmowerLunge },
                { "LowLungeWithIsometricAdduction", (ushort)LungeExerciseName.LowLungeWithIsometricAdduction },
                { "LowSideToSideLunge", (ushort)LungeExerciseName.LowSideToSideLunge },
                { "Lunge", (ushort)LungeExerciseName.Lunge },
                { "WeightedLunge", (ushort)LungeExerciseName.WeightedLunge },
                { "LungeWithArmReach", (ushort)LungeExerciseName.LungeWithArmReach },
                { "LungeWithDiagonalReach", (ushort)LungeExerciseName.LungeWithDiagonalReach },
                { "LungeWithSideBend", (ushort)LungeExerciseName.LungeWithSideBend },
                { "OffsetDumbbellLunge", (ushort)LungeExerciseName.OffsetDumbbellLunge },
                { "OffsetDumbbellReverseLunge", (ushort)LungeExerciseName.OffsetDumbbellReverseLunge },
                { "OverheadBulgarianSplitSquat", (ushort)LungeExerciseName.OverheadBulgarianSplitSquat },
                { "OverheadDumbbellReverseLunge", (ushort)LungeExerciseName.OverheadDumbbellReverseLunge },
                { "OverheadDumbbellSplitSquat", (ushort)LungeExerciseName.OverheadDumbbellSplitSquat },
                { "OverheadLungeWithRotation", (ushort)LungeExerciseName.OverheadLungeWithRotation },
                { "ReverseBarbellBoxLunge", (ushort)LungeExerciseName.ReverseBarbellBoxLunge },
                { "ReverseBoxLunge", (ushort)LungeExerciseName.ReverseBoxLunge },
                { "ReverseDumbbellBoxLunge", (ushort)LungeExerciseName.ReverseDumbbellBoxLunge },
                { "ReverseDumbbellCrossoverLunge", (ushort)LungeExerciseName.ReverseDumbbellCrossoverLunge },
                { "ReverseDumbbellDiagonalLunge", (ushort)LungeExerciseName.ReverseDumbbellDiagonalLunge },
                { "ReverseLungeWithReachBack", (ushort)LungeExerciseName.ReverseLungeWithReachBack },
                { "WeightedReverseLungeWithReachBack", (ushort)LungeExerciseName.WeightedReverseLungeWithReachBack },
                { "ReverseLungeWithTwistAndOverheadReach", (ushort)LungeExerciseName.ReverseLungeWithTwistAndOverheadReach },
                { "WeightedReverseLungeWithTwistAndOverheadReach", (ushort)LungeExerciseName.WeightedReverseLungeWithTwistAndOverheadReach },
                { "ReverseSlidingBoxLunge", (ushort)LungeExerciseName.ReverseSlidingBoxLunge },
                { "WeightedReverseSlidingBoxLunge", (ushort)LungeExerciseName.WeightedReverseSlidingBoxLunge },
                { "ReverseSlidingLunge", (ushort)LungeExerciseName.ReverseSlidingLunge },
                { "WeightedReverseSlidingLunge", (ushort)LungeExerciseName.WeightedReverseSlidingLunge },
                { "RunnersLungeToBalance", (ushort)LungeExerciseName.RunnersLungeToBalance },
                { "WeightedRunnersLungeToBalance", (ushort)LungeExerciseName.WeightedRunnersLungeToBalance },
                { "ShiftingSideLunge", (ushort)LungeExerciseName.ShiftingSideLunge },
                { "SideAndCrossoverLunge", (ushort)LungeExerciseName.SideAndCrossoverLunge },
                { "WeightedSideAndCrossoverLunge", (ushort)LungeExerciseName.WeightedSideAndCrossoverLunge },
                { "SideLunge", (ushort)LungeExerciseName.SideLunge },
                { "WeightedSideLunge", (ushort)LungeExerciseName.WeightedSideLunge },
                { "SideLungeAndPress", (ushort)LungeExerciseName.SideLungeAndPress },
                { "SideLungeJumpOff", (ushort)LungeExerciseName.SideLungeJumpOff },
                { "SideLungeSweep", (ushort)LungeExerciseName.SideLungeSweep },
                { "WeightedSideLungeSweep", (ushort)LungeExerciseName.WeightedSideLungeSweep },
                { "SideLungeToCrossoverTap", (ushort)LungeExerciseName.SideLungeToCrossoverTap },
                { "WeightedSideLungeToCrossoverTap", (ushort)LungeExerciseName.WeightedSideLungeToCrossoverTap },
                { "SideToSideLungeChops", (ushort)LungeExerciseName.SideToSideLungeChops },
                { "WeightedSideToSideLungeChops", (ushort)LungeExerciseName.WeightedSideToSideLungeChops },
                { "SiffJumpLunge", (ushort)LungeExerciseName.SiffJumpLunge },
                { "WeightedSiffJumpLunge", (ushort)LungeExerciseName.WeightedSiffJumpLunge },
                { "SingleArmReverseLungeAndPress", (ushort)LungeExerciseName.SingleArmReverseLungeAndPress },
                { "SlidingLateralLunge", (ushort)LungeExerciseName.SlidingLateralLunge },
                { "WeightedSlidingLateralLunge", (ushort)LungeExerciseName.WeightedSlidingLateralLunge },
                { "WalkingBarbellLunge", (ushort)LungeExerciseName.WalkingBarbellLunge },
                { "WalkingDumbbellLunge", (ushort)LungeExerciseName.WalkingDumbbellLunge },
                { "WalkingLunge", (ushort)LungeExerciseName.WalkingLunge },
                { "WeightedWalkingLunge", (ushort)LungeExerciseName.WeightedWalkingLunge },
                { "WideGripOverheadBarbellSplitSquat", (ushort)LungeExerciseName.WideGripOverheadBarbellSplitSquat },
                { "AlternatingDumbbellLunge", (ushort)LungeExerciseName.AlternatingDumbbellLunge },
                { "DumbbellReverseLunge", (ushort)LungeExerciseName.DumbbellReverseLunge },
                { "OverheadDumbbellLunge", (ushort)LungeExerciseName.OverheadDumbbellLunge },
                { "ScissorPowerSwitch", (ushort)LungeExerciseName.ScissorPowerSwitch },
                { "DumbbellOverheadWalkingLunge", (ushort)LungeExerciseName.DumbbellOverheadWalkingLunge },
                { "CurtsyLunge", (ushort)LungeExerciseName.CurtsyLunge },
                { "WeightedCurtsyLunge", (ushort)LungeExerciseName.WeightedCurtsyLunge },
                { "WeightedShiftingSideLunge", (ushort)LungeExerciseName.WeightedShiftingSideLunge },
                { "WeightedSideLungeAndPress", (ushort)LungeExerciseName.WeightedSideLungeAndPress },
                { "WeightedSideLungeJumpOff", (ushort)LungeExerciseName.WeightedSideLungeJumpOff },
                { "Invalid", (ushort)LungeExerciseName.Invalid },
            };

            // The parser ignores its argument and returns null for every string, including null
            // and the empty string. Text is therefore turned into a code only through the name
            // table above. A string that is not one of those names gets no value at all from this
            // type.
            Func<string, object> parser = (string str) =>
            {
                // no defined values, return null
                return null;
            };

            // The first constructor argument is passed as false, and its meaning is set by
            // ProfileTypeInfo, not by anything in this method. The two tables and the parser are
            // handed over as built, and this method keeps no reference to them afterwards.
            return new ProfileTypeInfo(false, lookupValues, lookupNames, parser);
        }
    }
}
