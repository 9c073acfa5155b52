namespace GalroVex.Model.Bus;
/// <summary>
/// An activity of a sync was skipped because it could not be downloaded.
/// </summary>
public sealed record ActivityDownloadFailed(Guid OperationId, OnlineSite Site, long ActivityId, string Reason) : IEvent;
