/*
 * Write side: uploads activities from a path or a stream, then renames, redescribes or deletes
 * them by id.
 */
namespace GalroVex.Model.GarminConnect;
public interface IGarminWriter
{
    Task<GarminUpload> UploadActivity(string fileName, GarminFileFormat fileFormat);
    Task<GarminUpload> UploadActivity(Stream stream, GarminFileFormat fileFormat);
    /// <summary>
    /// Renaming and describing can fail only with RateLimited, which is narrower than the reader's
    /// SiteRefusal.
    /// </summary>
    Task<Result<bool, Error.SiteRefusal.RateLimited>> SetActivityName(long activityId, string activityName);
    Task<Result<bool, Error.SiteRefusal.RateLimited>> SetActivityDescription(long activityId, string description);
    Task<RemoteDeleteResult> DeleteActivity(long activityId);
}
