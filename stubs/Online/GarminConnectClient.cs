// Stands in for Garmin Connect (its web API behind IGarminConnectClient), which is not part of this
// program. It signs in with the session cookies it is given. Its activities are the FIT files of the
// folder named by GALROVEX_GARMIN_FOLDER: an activity's id is its file name where that is a number
// (else a number made from the name), its name the file name, its start the file's own. Deletes are
// kept in memory; the folder is never written.
using System.IO;
using System.Security.Cryptography;
using System.Text;
using GalroVex.Data;
using GalroVex.Model;
using GalroVex.Model.GarminConnect;
using ReactiveUI;

namespace GalroVex.Online;

public class GarminConnectClient(string? folder = null) : ReactiveObject, IGarminConnectClient
{
    public const string FolderVariable = "GALROVEX_GARMIN_FOLDER";

    readonly string? _folder = folder ?? Environment.GetEnvironmentVariable(FolderVariable);
    readonly HashSet<long> _deleted = [];

    public Dictionary<string, Cookie> Cookies
    {
        get;
        set
        {
            this.RaiseAndSetIfChanged(ref field, value);
            this.RaisePropertyChanged(nameof(IsSignedIn));
        }
    } = [];

    public bool IsSignedIn => SavedGarminSession.From(Cookies) is not null;

    public Task<bool> IsAuthenticatedAsync() => Task.FromResult(IsSignedIn);

    public Task<bool> LogoutAsync()
    {
        Cookies = [];
        return Task.FromResult(true);
    }

    /// <summary>Latest first, as the site lists them; the range is of calendar dates.</summary>
    public async Task<Result<List<GarminActivity>, Error.SiteRefusal>> LoadActivities(int limit, int start, DateTime? after, DateTime before, CancellationToken ct = default)
    {
        if (!IsSignedIn)
            return new Error.SiteRefusal.SignedOut(OnlineSite.Garmin);

        var range = new SyncRange(after, before);
        List<GarminActivity> listed = [];
        foreach (var (id, path) in Listed())
        {
            var startTime = await ActivityReader.ReadStartTimeAsync(await File.ReadAllBytesAsync(path, ct)) ?? File.GetLastWriteTimeUtc(path);
            if (range.Contains(startTime))
            {
                listed.Add(new GarminActivity { ActivityId = id, ActivityName = Path.GetFileNameWithoutExtension(path), StartTimeGMT = startTime });
            }
        }
        return listed.OrderByDescending(a => a.StartTimeGMT).Skip(start).Take(limit).ToList();
    }

    /// <summary>The file as it is in the folder, whatever the format asked for.</summary>
    public async Task<Result<byte[], Error.SiteRefusal>> DownloadActivityFile(long activityId, ActivityFileType fileFormat)
    {
        if (!IsSignedIn)
            return new Error.SiteRefusal.SignedOut(OnlineSite.Garmin);

        return Listed().FirstOrDefault(f => f.Id == activityId) is { Path: { } path }
            ? await File.ReadAllBytesAsync(path)
            : new Error.SiteRefusal.Unavailable(OnlineSite.Garmin, System.Net.HttpStatusCode.NotFound);
    }

    public Task<bool> IsDeletedAsync(long activityId) => Task.FromResult(!Listed().Any(f => f.Id == activityId));

    /// <summary>An activity the site does not hold (any more) is already deleted.</summary>
    public Task<RemoteDeleteResult> DeleteActivity(long activityId) => Task.FromResult(
        !IsSignedIn ? RemoteDeleteResult.Failed
        : Listed().Any(f => f.Id == activityId) && _deleted.Add(activityId) ? RemoteDeleteResult.Deleted
        : RemoteDeleteResult.AlreadyDeleted);

    // Nothing in the program uploads or renames activities.
    public Task<GarminUpload> UploadActivity(string fileName, GarminFileFormat fileFormat) => throw new NotSupportedException();

    public Task<GarminUpload> UploadActivity(Stream stream, GarminFileFormat fileFormat) => throw new NotSupportedException();

    public Task<Result<bool, Error.SiteRefusal.RateLimited>> SetActivityName(long activityId, string activityName) => throw new NotSupportedException();

    public Task<Result<bool, Error.SiteRefusal.RateLimited>> SetActivityDescription(long activityId, string description) => throw new NotSupportedException();

    IEnumerable<(long Id, string Path)> Listed() =>
        (_folder is not null && Directory.Exists(_folder) ? Directory.EnumerateFiles(_folder, "*.fit") : [])
        .Select(path => (Id(Path.GetFileNameWithoutExtension(path)), path))
        .Where(f => !_deleted.Contains(f.Item1));

    static long Id(string name) => long.TryParse(name, out var id)
        ? id
        : (long)(BitConverter.ToUInt64(SHA256.HashData(Encoding.UTF8.GetBytes(name))) >> 1);
}
