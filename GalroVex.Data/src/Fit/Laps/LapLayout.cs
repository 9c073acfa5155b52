/*
 * Holds where laps 2 onward begin, as record indexes, both as saved in the file and as currently
 * moved, so moves can be clamped, discarded or applied. Move and DiscardMoves return new
 * instances. ApplyTo checks the file still matches the saved layout, then merges and re-splits
 * each run of moved laps on a copy.
 */
namespace GalroVex.Data.Fit.Laps;

using Dynastream.Fit;
using GalroVex.Data.Fit.Edits;
using GalroVex.Model;
using System.Collections.Immutable;
using System.Text;

/// <summary>
/// Where a ride's laps start in its records, before and after the user
/// has moved them, which is what makes the move undoable.
/// </summary>
public sealed record LapLayout
{
    /// <summary>
    /// Returned by ApplyTo when the file's own layout differs from the saved one.
    /// </summary>
    public const string OtherActivity =
        "These lap moves belong to another activity. Open Move laps again.";
    /// <summary>
    /// List index 0 holds lap number 2; the same value also sets the spacing Clamp keeps between
    /// starts.
    /// </summary>
    private const int FirstMovableLapNumber = 2;

    private readonly System.Collections.Immutable.ImmutableList<int> _saved;
    private readonly System.Collections.Immutable.ImmutableList<int> _current;
    private readonly int _recordCount;

    public System.Collections.Immutable.ImmutableList<int> SavedLapStartRecordIndexes => _saved;
    public System.Collections.Immutable.ImmutableList<int> LapStartRecordIndexes => _current;
    public int RecordCount => _recordCount;
    public bool HasMoves => !_current.SequenceEqual(_saved);

    private LapLayout(
        System.Collections.Immutable.ImmutableList<int> savedLapStartRecordIndexes,
        System.Collections.Immutable.ImmutableList<int> lapStartRecordIndexes,
        int recordCount)
    {
        _saved = savedLapStartRecordIndexes;
        _current = lapStartRecordIndexes;
        _recordCount = recordCount;
    }

    public static LapLayout From(FitFile fit)
    {
        // Skipping the first lap leaves one entry per movable lap; saved and current start out
        // equal, so HasMoves is false.
        var starts = fit.FindLapRecords()
            .Skip(1)
            .Select(lap => lap.First)
            .ToImmutableList();

        return new LapLayout(starts, starts, fit.Records.Count);
    }

    public static int ToLapNumber(int lapStart) => lapStart + FirstMovableLapNumber;

    public int Clamp(int lapStart, int recordIndex)
    {
        // A start may go no earlier than one record after the previous start and no later than two
        // records before the next start, or before the record count for the last lap. Example:
        // starts [10, 20] with 30 records, Clamp(0, 25) gives 18 and Clamp(1, 5) gives 11. When
        // that range is empty the current start is kept.
        var previousStart = lapStart == 0 ? 0 : LapStartRecordIndexes[lapStart - 1];
        var first = previousStart + FirstMovableLapNumber - 1;
        var nextStart = lapStart == LapStartRecordIndexes.Count - 1
            ? RecordCount
            : LapStartRecordIndexes[lapStart + 1];
        var last = nextStart - FirstMovableLapNumber;

        return first <= last
            ? Math.Clamp(recordIndex, first, last)
            : LapStartRecordIndexes[lapStart];
    }

    /// <summary>
    /// Clamps against the current starts, not the saved ones, and keeps the saved list for undo.
    /// </summary>
    public LapLayout Move(int lapStart, int recordIndex)
        => new(
            SavedLapStartRecordIndexes,
            LapStartRecordIndexes.SetItem(lapStart, Clamp(lapStart, recordIndex)),
            RecordCount);

    public LapLayout DiscardMoves() => new(
        SavedLapStartRecordIndexes,
        SavedLapStartRecordIndexes,
        RecordCount);

    public Result<FitFile, string> ApplyTo(FitFile fit)
    {
        // Comparing the file's fresh layout with this saved state also checks the record count.
        // Edits go to a copy, so a failed run leaves the passed file as it was.
        if (!From(fit).Equals(DiscardMoves()))
            return OtherActivity;

        var copy = new FitFile(fit);

        foreach (var (first, last) in FindMovedRuns())
            if (!TryMoveRun(copy, first, last))
                return $"Could not move lap {ToLapNumber(first)}. Undo the move, then try another spot.";

        return copy;
    }

    /// <summary>
    /// Each run of consecutive moved laps, as the first and last lap start in it.
    /// </summary>
    private IEnumerable<(int First, int Last)> FindMovedRuns()
    {
        int? runStart = null;

        // Looping one past the end closes a run that reaches the last lap. Example: saved [10, 20,
        // 30] and current [12, 25, 30] yield (0, 1).
        for (var i = 0; i <= LapStartRecordIndexes.Count; i++)
        {
            var moved = i < LapStartRecordIndexes.Count
                && SavedLapStartRecordIndexes[i] != LapStartRecordIndexes[i];

            if (moved && runStart is null)
            {
                runStart = i;
            }
            else if (!moved && runStart is { } start)
            {
                yield return (start, i - 1);
                runStart = null;
            }
        }
    }

    /// <summary>
    /// Merges the moved laps with the lap after them, then splits the
    /// merged lap again at each moved lap's new start.
    /// </summary>
    private bool TryMoveRun(FitFile fit, int first, int last)
    {
        var lapCountBefore = fit.Laps.Count;

        // Takes last - first + 2 laps from index first and merges them into one, so the count must
        // fall by last - first + 1; a run (0, 1) merges three laps and drops two.
        new MergeLapsEdit(fit, fit.Laps.ToList().GetRange(first, last - first + 2)).Apply();

        if (fit.Laps.Count != lapCountBefore - (last - first + 1))
            return false;

        // Splits go in ascending order, one at each moved lap's new start.
        for (var lapStart = first; lapStart <= last; lapStart++)
        {
            var record = fit.Records[LapStartRecordIndexes[lapStart]];

            if (!SplitLapEdit.CanSplit(fit, record))
                return false;

            new SplitLapEdit(fit, record).Apply();
        }

        return true;
    }

    /// <summary>
    /// Compared by contents, since ImmutableList equality is by reference; GetHashCode folds the
    /// same members so equal layouts hash alike.
    /// </summary>
    public bool Equals(LapLayout? other)
        => other is not null
            && RecordCount == other.RecordCount
            && SavedLapStartRecordIndexes.SequenceEqual(other.SavedLapStartRecordIndexes)
            && LapStartRecordIndexes.SequenceEqual(other.LapStartRecordIndexes);

    public override int GetHashCode()
        => LapStartRecordIndexes
            .Concat(SavedLapStartRecordIndexes)
            .Aggregate(RecordCount, HashCode.Combine);

    public override string ToString()
    {
        var builder = new StringBuilder(nameof(LapLayout));
        builder.Append(" { ");
        if (PrintMembers(builder)) builder.Append(' ');
        builder.Append('}');
        return builder.ToString();
    }

    private bool PrintMembers(StringBuilder builder)
    {
        System.Runtime.CompilerServices.RuntimeHelpers.EnsureSufficientExecutionStack();
        builder.Append("SavedLapStartRecordIndexes = ");
        builder.Append(SavedLapStartRecordIndexes);
        builder.Append(", LapStartRecordIndexes = ");
        builder.Append(LapStartRecordIndexes);
        builder.Append(", RecordCount = ");
        builder.Append(RecordCount);
        builder.Append(", HasMoves = ");
        builder.Append(HasMoves);
        return true;
    }
}
