/*
 * Defines a fixed set of named edit operations that can be undone. The private constructor means
 * the static fields are the only instances, so callers pick one of these values rather than
 * creating their own.
 */
namespace GalroVex.Model;

/// <summary>A user-initiated edit operation that can be undone.</summary>
public sealed record UndoableAction
{
    public static readonly UndoableAction Repair = new("Repair");
    public static readonly UndoableAction RemoveGaps = new("Remove gaps");
    public static readonly UndoableAction Trim = new("Trim");
    public static readonly UndoableAction ShiftTime = new("Shift time");
    public static readonly UndoableAction ChangeSport = new("Change sport");
    public static readonly UndoableAction SetDistance = new("Set distance");
    public static readonly UndoableAction RemoveSpikes = new("Remove spikes");
    public static readonly UndoableAction Smooth = new("Smooth");
    public static readonly UndoableAction Flatten = new("Flatten");
    public static readonly UndoableAction RemoveSensor = new("Remove sensor");
    public static readonly UndoableAction LapSpeeds = new("Lap speeds");
    public static readonly UndoableAction LapDistances = new("Lap distances");
    public static readonly UndoableAction MergeLaps = new("Merge laps");
    public static readonly UndoableAction InsertLap = new("Insert lap");
    public static readonly UndoableAction MapEdits = new("Map edits");
    public static readonly UndoableAction RedactGps = new("Redact GPS");
    public static readonly UndoableAction DataEdits = new("Data edits");
    public static readonly UndoableAction PoolSwimEdits = new("Pool swim edits");
    public static readonly UndoableAction MoveLaps = new("Move laps");
    public static readonly UndoableAction Automation = new("Automation");
    public static readonly UndoableAction AddTimestamps = new("Add timestamps");

    /// <summary>
    /// The label shown for the action, such as "Shift time". Because this is a record, two
    /// instances are equal when their names are equal.
    /// </summary>
    public string Name { get; }

    /// <summary>
    /// Kept private so that code outside the type cannot add actions beyond the predefined set.
    /// </summary>
    private UndoableAction(string name)
    {
        Name = name;
    }

    /// <summary>
    /// Overrides the record's generated ToString, so that printing an action gives only its label
    /// and not its property list.
    /// </summary>
    public override string ToString() => Name;
}
