using GalroVex.Model.Edits;

namespace GalroVex.Model.Tests;

public class EditHistoryTests
{
    [Fact]
    public void Undo_and_redo_swap_values_and_a_new_edit_clears_redo()
    {
        // Add records the edit's name and the value from before it.
        var history = EditHistory<string>.Empty.Add("Trim", "before");

        // Undo takes the current value and returns the stored one; the current value is kept for
        // redo.
        Assert.True(history.TryUndo("after", out history, out var undone));
        Assert.Equal(("Trim", "before"), (undone.Name, undone.Value));
        Assert.Equal("Trim", history.NextRedoName);
        Assert.Null(history.NextUndoName);

        Assert.True(history.TryRedo("before", out history, out var redone));
        Assert.Equal("after", redone.Value);
        Assert.Null(history.NextRedoName);

        Assert.True(history.TryUndo("after", out history, out _));
        history = history.Add("Repair", "before");
        // A new edit after an undo clears redo. A failed redo returns the same history and a null
        // entry.
        Assert.False(history.TryRedo("x", out var unchanged, out var none));
        Assert.Same(history, unchanged);
        Assert.Null(none);
    }

    [Fact]
    public void Undo_with_nothing_to_undo_fails() =>
        Assert.False(EditHistory<int>.Empty.TryUndo(1, out _, out _));
}
