using GalroVex.Data.Fit;
using GalroVex.Model;
using ReactiveUI;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;

namespace GalroVex.Data;

/// <summary>List of open FIT files across the program, hidden or not.</summary>
public interface IFileService : INotifyPropertyChanged
{
    /// <summary>Open files across the program.</summary>
    ObservableCollection<OpenFile> Files { get; set; }
    /// <summary>Observe successful crash-recovery writes.</summary>
    IObservable<SavedRecoveries> RecoveriesSaved { get; }

    /// <summary>Criteria for files returned below.</summary>
    ActivityQuery Query { get; set; }

    /// <summary>Files loaded from the database to be shown in the UI.</summary>
    QueryResults QueryResults { get; }
    /// <summary>Compatibility view of loaded direct workout files.</summary>
    IReadOnlyList<Workout> ListedWorkouts { get; }

    /// <summary>
    /// Creates a new open file from the given FIT data, derived from the original and named with
    /// the suffix.
    /// </summary>
    Task<OpenFile> CreateAsync(FitFile fit, OpenFile original, string suffix);
    Task<bool> CreateAsync(Activity act, CancellationToken ct = default);
    Task<Activity> ReadAsync(string id, CancellationToken ct = default);
    Task<bool> UpdateAsync(Activity act);
    Task<bool> DeleteAsync(Activity act);

    /// <summary>
    /// Records one undoable change for the given open file and returns the stored version.
    /// </summary>
    Task<FileVersion> SaveVersionAsync(OpenFile openFile, FitFile fit, UndoableAction change);
    /// <summary>
    /// Saves the file read with recoveries as a version of the open file's activity and publishes
    /// them on RecoveriesSaved.
    /// </summary>
    Task SaveRecoveriesAsync(OpenFile openFile, FitFile fit, IReadOnlyList<Recovery> recoveries);
    /// <summary>
    /// Undo and redo step through the versions saved by SaveVersionAsync for this activity.
    /// </summary>
    Task<bool> UndoAsync(Activity act);
    Task<bool> RedoAsync(Activity act);

    /// <summary>
    /// Either bound may be null to leave that side of the time range open.
    /// </summary>
    Task<List<string>> GetAllActivityIdsAsync(DateTime? after, DateTime? before);
    /// <summary>
    /// Lookup accepts an id or a start time, so an activity can still be found when only one is
    /// known.
    /// </summary>
    Task<Activity> GetByIdOrStartTimeAsync(string id, DateTime startTime);
    Task<Activity> GetByLinkAsync(OnlineSite site, long id);

    Task<bool> IsEmptyAsync();
    void Add(OpenFile file);
    bool Remove(OpenFile file);
    OpenFile GetFile(Activity act);
    void Refresh();
    /// <summary>
    /// Loads further results for the current Query into QueryResults.
    /// </summary>
    Task LoadMore();
}
