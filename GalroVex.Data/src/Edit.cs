using GalroVex.Model;

namespace GalroVex.Data;

/// <summary>The single classified answer to "what is parked work and how is it saved". Never <see langword="null"/>: an
/// activity that is neither edited nor in a laps move is <c>None</c>, which carries no kind and says "closed".</summary>
public abstract record Edit
{
    /// <summary>
    /// The private constructor limits Edit to the nested records, so a switch over None and the
    /// Kind subtypes covers every case.
    /// </summary>
    private Edit()
    {
    }

    /// <summary>Nothing is open and nothing is edited: the activity is closed exactly as it was read from disk.</summary>
    public sealed record None : Edit;

    /// <summary>The state that carries parked work — the parked work's Kind and the words that steer a save.</summary>
    public abstract record Kind : Edit
    {
        /// <summary>
        /// The undo action a save of this parked work records.
        /// </summary>
        public abstract UndoableAction SaveAction { get; }

        /// <summary>Asked when a save is pressed over a different edit's parked work.</summary>
        public abstract string SaveFirstReason { get; }
    }

    /// <summary>Opened for Data edit: what parks in its views is an uncommitted edit.</summary>
    public sealed record Data : Kind
    {
        /// <summary>
        /// Each kind pairs its own undo action with the words shown when another kind's save is
        /// pressed while this work is still parked.
        /// </summary>
        public override UndoableAction SaveAction => UndoableAction.DataEdits;
        public override string SaveFirstReason => "Save the Data edits first";
    }

    /// <summary>Opened for Pool Swim editing: parked work is the pool swim edits, alone with their Save / Discard.</summary>
    public sealed record PoolSwim : Kind
    {
        public override UndoableAction SaveAction => UndoableAction.PoolSwimEdits;
        public override string SaveFirstReason => "Save or discard the pool swim edits first";
    }

    /// <summary>Opened for Laps Move: what parks is moved but unsaved cuts.</summary>
    public sealed record LapLayout : Kind
    {
        public override UndoableAction SaveAction => UndoableAction.MoveLaps;
        public override string SaveFirstReason => "Save or discard the lap moves first";
    }
}
