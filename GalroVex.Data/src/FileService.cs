/*
 * Keeps activities on disk, one folder per activity id: activity.json holds the details plus the
 * ids of the current and undone versions, and versions/<id>.json holds each saved file with its
 * bytes. Reads rebuild an Activity from that JSON and load its versions by id, and every listing
 * or lookup reads the folders again rather than caching them. Beside the disk store it keeps the
 * Files collection of open files and a query whose results Refresh lists, paged by a limit that a
 * new query resets and LoadMore grows. Saving a repaired file is pushed to RecoveriesSaved
 * subscribers.
 */
using System.Collections.ObjectModel;
using System.IO;
using System.Reactive.Subjects;
using System.Text.Json;
using GalroVex.Data.Fit;
using GalroVex.Model;
using ReactiveUI;

namespace GalroVex.Data;

/// <summary>
/// The activities kept in a folder: one folder per activity, holding activity.json and its saved
/// versions (versions/&lt;id&gt;.json, bytes included).
/// </summary>
public class FileService : ReactiveObject, IFileService
{
    /// <summary>
    /// Names the folder when the constructor is given none; without it the folder is GalroVex in
    /// the user's local application data.
    /// </summary>
    public const string FolderVariable = "GALROVEX_DATA";
    /// <summary>
    /// Matches per page; the listed count starts here and LoadMore adds this much each time.
    /// </summary>
    const int PageSize = 100;

    readonly string _folder;
    readonly Subject<SavedRecoveries> _recoveriesSaved = new();
    /// <summary>
    /// How many matches Refresh keeps: 100 at first, 200 after one LoadMore, 300 after two, and
    /// back to 100 when Query is set.
    /// </summary>
    int _limit = PageSize;

    public FileService(string? folder = null)
    {
        _folder = folder ?? DefaultFolder;
        // Creating the root up front lets ActivityIds enumerate it even before the first activity,
        // since enumerating a missing directory throws.
        Directory.CreateDirectory(_folder);
    }

    /// <summary>The folder named by FolderVariable, else GalroVex in the user's local application data.</summary>
    public static string DefaultFolder => Environment.GetEnvironmentVariable(FolderVariable)
        ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "GalroVex");

    public ObservableCollection<OpenFile> Files { get; set => this.RaiseAndSetIfChanged(ref field, value); } = [];

    /// <summary>Each file saved by SaveRecoveriesAsync.</summary>
    public IObservable<SavedRecoveries> RecoveriesSaved => _recoveriesSaved;

    /// <summary>Setting it lists its first page of results.</summary>
    public ActivityQuery Query
    {
        get;
        set
        {
            this.RaiseAndSetIfChanged(ref field, value);
            // The limit is reset before Refresh so that a new query lists only its first page.
            _limit = PageSize;
            Refresh();
        }
    } = ActivityQuery.All;

    public QueryResults QueryResults
    {
        get;
        private set
        {
            this.RaiseAndSetIfChanged(ref field, value);
            // ListedWorkouts is computed from QueryResults, so bindings to it need their own
            // change notice.
            this.RaisePropertyChanged(nameof(ListedWorkouts));
        }
    } = QueryResults.None;

    public IReadOnlyList<Workout> ListedWorkouts => QueryResults.Matches;

    /// <summary>
    /// The copy keeps the original's details, appends the suffix to the name and stores the given
    /// FIT bytes as its version; for example "Ride" with " edited" becomes "Ride edited" and a
    /// version named "Ride edited" plus the FIT extension. Its Id is left unset, so the overload
    /// below gives it a fresh one.
    /// </summary>
    public async Task<OpenFile> CreateAsync(FitFile fit, OpenFile original, string suffix)
    {
        var from = original.Activity;
        var act = new Activity
        {
            Name = from.Name + suffix,
            Description = from.Description,
            Type = from.Type,
            DeviceName = from.DeviceName,
            StartTime = from.StartTime,
            Duration = from.Duration,
            Origin = from.Origin,
            Version = new FileVersion(from.Name + suffix + FileFormat.Fit.Extension, fit.GetBytes()),
        };
        await CreateAsync(act);
        var file = new OpenFile { Activity = act, Load = new LoadState.Loaded(fit), ImportedAt = DateTime.Now };
        Add(file);
        return file;
    }

    /// <summary>An activity without an id gets a new one; false when the id is taken.</summary>
    public async Task<bool> CreateAsync(Activity act, CancellationToken ct = default)
    {
        // A null or empty id gets a Guid in "N" form (32 hex digits, no dashes), which becomes the
        // folder name.
        if (string.IsNullOrEmpty(act.Id))
        {
            act.Id = NewId();
        }
        // An existing folder means the id is taken; nothing is written and the caller gets false.
        if (Directory.Exists(ActivityFolder(act.Id)))
        {
            return false;
        }

        // The version is written first because that is where its Id is assigned, and activity.json
        // records that Id.
        if (act.Version is { } version)
        {
            await WriteVersionAsync(act.Id, version, ct);
        }
        await WriteActivityAsync(act, ct);
        return true;
    }

    /// <summary>Null when there is no activity of that id.</summary>
    public Task<Activity> ReadAsync(string id, CancellationToken ct = default) => Task.FromResult(ReadActivity(id)!);

    public async Task<bool> UpdateAsync(Activity act)
    {
        // Only existing activities are updated; without this check WriteActivityAsync would create
        // the folder.
        if (!Directory.Exists(ActivityFolder(act.Id!)))
        {
            return false;
        }

        // Only activity.json is rewritten here; no version file is written.
        await WriteActivityAsync(act);
        return true;
    }

    public Task<bool> DeleteAsync(Activity act)
    {
        var folder = ActivityFolder(act.Id!);
        if (!Directory.Exists(folder))
        {
            return Task.FromResult(false);
        }

        // The recursive delete removes the saved versions together with activity.json.
        Directory.Delete(folder, recursive: true);
        return Task.FromResult(true);
    }

    /// <summary>The new version becomes the activity's and the open file's; undo goes back to the one before.</summary>
    public async Task<FileVersion> SaveVersionAsync(OpenFile openFile, FitFile fit, UndoableAction change)
    {
        var act = openFile.Activity;
        // The name is carried over from the current version, or else made from the activity name
        // and the FIT extension. MadeBy points back to the current version's id, so a first
        // version, which has no previous id, cannot be undone.
        var version = new FileVersion(act.Version?.Name ?? act.Name + FileFormat.Fit.Extension, fit.GetBytes())
        {
            MadeBy = act.Version?.Id is { } previous ? new FileEdit(previous, change.Name) : null,
        };
        // Written before being set on the activity so that its Id exists when activity.json is
        // saved.
        await WriteVersionAsync(act.Id!, version);
        act.Version = version;
        // As the import does, the start is taken from the file (default when it holds no session);
        // the file is at hand, so its bytes are not read again.
        var start = fit.GetStartTime();
        // A default start means the file has no session, so the stored start is kept.
        if (start != default)
        {
            act.StartTime = start;
        }
        await WriteActivityAsync(act);
        openFile.Load = new LoadState.Loaded(fit);
        return version;
    }

    /// <summary>The file recovered from a damaged one becomes the activity's version, and RecoveriesSaved tells of it.</summary>
    public async Task SaveRecoveriesAsync(OpenFile openFile, FitFile fit, IReadOnlyList<Recovery> recoveries)
    {
        // Subscribers hear of the recovery only after the save completes; if the save throws,
        // OnNext is not reached.
        await SaveVersionAsync(openFile, fit, UndoableAction.Repair);
        _recoveriesSaved.OnNext(new SavedRecoveries(openFile, recoveries));
    }

    public async Task<bool> UndoAsync(Activity act)
    {
        // Only a version with MadeBy has a previous one to go back to.
        if (act.Version?.MadeBy is not { } edit)
        {
            return false;
        }

        // The previous version is read back from its file by id, and the current one is kept as
        // UndoneVersion so activity.json stores it as UndoneVersionId.
        var previous = ReadVersion(act.Id!, edit.PreviousId);
        act.UndoneVersion = act.Version;
        act.Version = previous;
        await WriteActivityAsync(act);
        return true;
    }

    public async Task<bool> RedoAsync(Activity act)
    {
        // RedoVersion comes from Activity; when it is null there is nothing to redo.
        if (act.RedoVersion is not { } redo)
        {
            return false;
        }

        act.Version = redo;
        await WriteActivityAsync(act);
        return true;
    }

    /// <summary>
    /// Both bounds are inclusive and a null bound leaves that side open; folders without
    /// activity.json are left out. Each call reads every activity.json.
    /// </summary>
    public Task<List<string>> GetAllActivityIdsAsync(DateTime? after, DateTime? before) =>
        Task.FromResult(ActivityIds()
            .Where(id => ReadStored(id) is { } s && (after is null || s.StartTime >= after) && (before is null || s.StartTime <= before))
            .ToList());

    /// <summary>
    /// The id is tried first; otherwise the first stored activity whose start time is exactly equal
    /// is returned, and null when neither is found.
    /// </summary>
    public Task<Activity> GetByIdOrStartTimeAsync(string id, DateTime startTime) =>
        Task.FromResult((ReadActivity(id) ?? ReadAll().FirstOrDefault(a => a.StartTime == startTime))!);

    public Task<Activity> GetByLinkAsync(OnlineSite site, long id) =>
        Task.FromResult(ReadAll().FirstOrDefault(a => a.FindLink(site)?.Id == id)!);

    /// <summary>
    /// Any subfolder counts, even one that holds no activity.json.
    /// </summary>
    public Task<bool> IsEmptyAsync() => Task.FromResult(!ActivityIds().Any());

    public void Add(OpenFile file) => Files.Add(file);

    public bool Remove(OpenFile file) => Files.Remove(file);

    /// <summary>The activity's open file, opened here when it is not yet.</summary>
    public OpenFile GetFile(Activity act)
    {
        // Matched by id, so a different Activity object with the same id gets the file already
        // open, along with that file's own Activity.
        if (Files.FirstOrDefault(f => f.Activity.Id == act.Id) is { } file)
        {
            return file;
        }

        file = new OpenFile { Activity = act };
        Add(file);
        return file;
    }

    /// <summary>Lists the stored activities that match the query, latest first.</summary>
    public void Refresh()
    {
        // Only matches are paged; every Unknown workout is kept, and the fields the query could
        // not judge are ORed together. Workouts with any other result are dropped.
        List<Workout> matches = [], unknown = [];
        var fields = SummaryFields.None;
        // Every refresh reads all activities from disk and sorts them latest first.
        foreach (var workout in ReadAll().OrderByDescending(a => a.StartTime).Select(a => new Workout.Single(a)))
        {
            switch (Query.Judge(workout))
            {
                case MatchResult.Match:
                    matches.Add(workout);
                    break;
                case MatchResult.Unknown u:
                    unknown.Add(workout);
                    fields |= u.Fields;
                    break;
            }
        }
        // For example, 250 matches with a limit of 200 list the 200 latest.
        QueryResults = new QueryResults(matches.Take(_limit).ToList(), unknown, fields);
    }

    public Task LoadMore()
    {
        _limit += PageSize;
        Refresh();
        return Task.CompletedTask;
    }

    static string NewId() => Guid.NewGuid().ToString("N");

    string ActivityFolder(string id) => Path.Combine(_folder, id);

    string ActivityPath(string id) => Path.Combine(ActivityFolder(id), "activity.json");

    string VersionPath(string activityId, string versionId) => Path.Combine(ActivityFolder(activityId), "versions", versionId + ".json");

    /// <summary>
    /// A folder's name is its activity id; OfType drops null names.
    /// </summary>
    IEnumerable<string> ActivityIds() => Directory.EnumerateDirectories(_folder).Select(Path.GetFileName).OfType<string>();

    /// <summary>
    /// Folders without activity.json give null and are skipped.
    /// </summary>
    IEnumerable<Activity> ReadAll() => ActivityIds().Select(ReadActivity).OfType<Activity>();

    StoredActivity? ReadStored(string id) =>
        File.Exists(ActivityPath(id)) ? JsonSerializer.Deserialize<StoredActivity>(File.ReadAllText(ActivityPath(id))) : null;

    Activity? ReadActivity(string id)
    {
        if (ReadStored(id) is not { } s)
        {
            return null;
        }

        // An origin whose display name is not in ActivityOrigin.All falls back to a file origin.
        return new Activity
        {
            Id = id,
            Name = s.Name,
            Description = s.Description,
            Type = s.Type,
            DeviceName = s.DeviceName,
            StartTime = s.StartTime,
            Duration = s.Duration,
            Origin = ActivityOrigin.All.FirstOrDefault(o => o.DisplayName == s.Origin) ?? new ActivityOrigin.File(),
            Links = s.Links.Select(l => new ActivityLink(OnlineSite.Find(l.Site)!, l.Id)).ToList(),
            LastUpdated = s.LastUpdated,
            Version = s.VersionId is { } v ? ReadVersion(id, v) : null,
            UndoneVersion = s.UndoneVersionId is { } u ? ReadVersion(id, u) : null,
        };
    }

    /// <summary>
    /// File.ReadAllText throws when the version file is missing, so the id must name a written
    /// version.
    /// </summary>
    FileVersion ReadVersion(string activityId, string versionId)
    {
        var s = JsonSerializer.Deserialize<StoredVersion>(File.ReadAllText(VersionPath(activityId, versionId)))!;
        return new FileVersion(s.Name, s.Bytes)
        {
            Id = versionId,
            MadeBy = s.PreviousId is { } previous ? new FileEdit(previous, s.Change!) : null,
        };
    }

    /// <summary>A version without an id gets a new one.</summary>
    async Task WriteVersionAsync(string activityId, FileVersion version, CancellationToken ct = default)
    {
        // An Id is assigned only once, so saving the same version again overwrites its file.
        version.Id ??= NewId();
        var path = VersionPath(activityId, version.Id);
        // The versions subfolder is made when the first version is written.
        Directory.CreateDirectory(Path.GetDirectoryName(path)!);
        await File.WriteAllTextAsync(path, JsonSerializer.Serialize(
            new StoredVersion(version.Name, version.Bytes, version.MadeBy?.PreviousId, version.MadeBy?.Change)), ct);
    }

    async Task WriteActivityAsync(Activity act, CancellationToken ct = default)
    {
        // LastUpdated is stamped on the Activity itself as well as in the file, on every write.
        act.LastUpdated = DateTime.Now;
        Directory.CreateDirectory(ActivityFolder(act.Id!));
        await File.WriteAllTextAsync(ActivityPath(act.Id!), JsonSerializer.Serialize(new StoredActivity(
            act.Name, act.Description, act.Type, act.DeviceName, act.StartTime, act.Duration, act.Origin.DisplayName,
            [.. act.Links.Select(l => new StoredLink(l.Site.Name, l.Id))], act.Version?.Id, act.UndoneVersion?.Id,
            act.LastUpdated)), ct);
    }

    /// <summary>
    /// The on-disk form: the origin is kept by display name, link sites by name and versions by id
    /// only.
    /// </summary>
    sealed record StoredActivity(string? Name, string? Description, string? Type, string? DeviceName, DateTime StartTime,
        long Duration, string Origin, IReadOnlyList<StoredLink> Links, string? VersionId, string? UndoneVersionId,
        DateTime? LastUpdated);

    sealed record StoredLink(string Site, long Id);

    /// <summary>
    /// System.Text.Json writes the bytes as a base64 string.
    /// </summary>
    sealed record StoredVersion(string Name, byte[] Bytes, string? PreviousId, string? Change);
}
