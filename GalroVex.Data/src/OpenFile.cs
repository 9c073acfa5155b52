using System;
using System.Reactive;
using System.Reactive.Linq;
using GalroVex.Data.Fit;
using GalroVex.Model;
using GalroVex.Model.Extensions;
using ReactiveUI;

namespace GalroVex.Data;

public class OpenFile : ReactiveObject
{
    /// <summary>
    /// When this file reached the app.
    /// </summary>
    public DateTime ImportedAt { get; init; }

    public Activity Activity { get; set=> this.RaiseAndSetIfChanged(ref field, value); }
    public LoadState Load { get; set=> this.RaiseAndSetIfChanged(ref field, value); }

    /// <summary>Absent until a pending file's timestamps are loaded.</summary>
    public FitFile? FitFile => (Load as LoadState.Loaded)?.Fit;

    public bool NeedsTimestamps => Load is LoadState.NeedsTimestamps;

    /// <summary>
    /// Bumped on any change to the decoded records.
    /// Private setter: only MarkChanged bumps.
    /// </summary>
    public int Revision { get; private set => this.RaiseAndSetIfChanged(ref field, value); }

    /// <summary>
    /// The current time range, as index range into records.
    /// </summary>
    public RecordSelection Selection { get; set=> this.RaiseAndSetIfChanged(ref field, value); }

    /// <summary>
    /// A transient index into records.
    /// </summary>
    public int Playhead { get; set=> this.RaiseAndSetIfChanged(ref field, value); }
    /// <summary>
    /// StartWith then Skip(1) drops the current file, so only a later change of FitFile fires,
    /// alongside every Revision bump.
    /// </summary>
    public IObservable<Unit> ContentChanged =>
        this.ObserveChanges(x => x.FitFile)
            .Select(e => e.Value)
            .StartWith(FitFile)
            .DistinctUntilChanged()
            .Skip(1)
            .Select(_ => Unit.Default)
        .Merge(this.ObserveChanges(x => x.Revision).Select(_ => Unit.Default));

    /// <summary>
    /// Any pending edit, or none if no edit is in progress.
    /// </summary>
    public Edit UnsavedEdit { get; private set=> this.RaiseAndSetIfChanged(ref field, value); }

    public OpenFile()
    {
        Load = LoadState.None;
        Selection = new RecordSelection.None();
        UnsavedEdit = new Edit.None();

        // FitFile and NeedsTimestamps derive from Load, so their change notices are raised by
        // hand.
        this.ObserveChanges(x => x.Load).Subscribe(_ =>
        {
            this.RaisePropertyChanged(nameof(FitFile));
            this.RaisePropertyChanged(nameof(NeedsTimestamps));
        });
        ContentChanged.Subscribe(_ =>
        {
            // Old indices may point at different records once content changes, so the selection is
            // cleared.
            Selection = new RecordSelection.None();
            // Keeps the playhead a valid index after records shrink; with no records or no file it
            // becomes 0.
            Playhead = Math.Clamp(Playhead, 0, Math.Max(0, (FitFile?.Records.Count ?? 0) - 1));
            UnsavedEdit = new Edit.None(); // Stop any pending edit's update.
        });
    }

    /// <summary>
    /// Any edit of the decoded records — whether deleted, overwritten or otherwise updated.
    /// </summary>
    public void MarkChanged() => Revision++;

    // Only one edit may be pending at a time. UnsavedEdit holds the pending
    // edit kind, or None when no edit is in progress.
    public bool TryEdit(Edit.Kind kind)
    {
        // Fails only when a different kind is pending; asking again for the same kind succeeds.
        if (UnsavedEdit is Edit.Kind current && current != kind)
            return false;
        UnsavedEdit = kind;
        return true;
    }

    public void ReleaseEdit(Edit.Kind kind)
    {
        // Only the holder of the pending kind can release it; other kinds leave it untouched.
        if (UnsavedEdit == kind)
            UnsavedEdit = new Edit.None();
    }
}
