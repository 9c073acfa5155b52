/*
 * Read side: sign-in state, activity lists, file downloads and deletion checks, with failures
 * returned as SiteRefusal results.
 */
namespace GalroVex.Model.GarminConnect;
public interface IGarminReader
{
    bool IsSignedIn { get; }
    /// <summary>
    /// The lower date bound is nullable and may be omitted; the upper bound must always be given.
    /// </summary>
    Task<Result<List<GarminActivity>, Error.SiteRefusal>> LoadActivities(int limit, int start, DateTime? after, DateTime before, CancellationToken ct = default);
    Task<Result<byte[], Error.SiteRefusal>> DownloadActivityFile(long activityId, ActivityFileType fileFormat);
    Task<bool> IsDeletedAsync(long activityId);
}
