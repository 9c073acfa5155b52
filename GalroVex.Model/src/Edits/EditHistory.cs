using System.Diagnostics.CodeAnalysis;
using System.Collections.Immutable;

namespace GalroVex.Model.Edits;

public sealed record EditHistory<T>(ImmutableStack<EditStep<T>> Undos, ImmutableStack<EditStep<T>> Redos)
{
    public static readonly EditHistory<T> Empty = new(ImmutableStack.Create<EditStep<T>>(), ImmutableStack.Create<EditStep<T>>());

    // NextUndoName and NextRedoName return the names of the next undo and redo operations, or null if there are none.
    public string? NextUndoName => Undos.IsEmpty ? null : Undos.Peek().Name;
    public string? NextRedoName => Redos.IsEmpty ? null : Redos.Peek().Name;

    /// <summary>
    /// A new edit empties the redo stack, since redoing past a divergent change would restore stale
    /// state.
    /// </summary>
    public EditHistory<T> Add(string name, T before)
    {
        // Pushing records on to the stack so we can undo, clear off the Redo stack
        return new EditHistory<T>(Undos.Push(new(name, before)), ImmutableStack.Create<EditStep<T>>());
    }

    /// <summary>
    /// The popped step keeps its name but stores the caller's current value on the redo stack, so
    /// redo can return to it.
    /// </summary>
    public bool TryUndo(T current, out EditHistory<T> history, [NotNullWhen(true)] out EditStep<T>? step)
    {
        if (Undos.IsEmpty)
        {
            history = this;
            step = null;
            return false;
        }
        step = Undos.Peek();
        history = new(Undos.Pop(), Redos.Push(step with { Value = current }));
        return true;
    }

    /// <summary>
    /// Mirrors TryUndo: the value being replaced goes back onto the undo stack under the same name.
    /// </summary>
    public bool TryRedo(T current, out EditHistory<T> history, [NotNullWhen(true)] out EditStep<T>? step)
    {
        if (Redos.IsEmpty)
        {
            history = this;
            step = null;
            return false;
        }
        step = Redos.Peek();
        history = new(Undos.Push(step with { Value = current }), Redos.Pop());
        return true;
    }
}
