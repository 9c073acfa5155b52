namespace GalroVex.Model;

/// <summary>
/// Outcome of <see cref="GarminConnect.IGarminWriter.DeleteActivity"/>.
/// </summary>
public enum RemoteDeleteResult
{
    Deleted,
    /// <summary>
    /// Kept apart from Deleted and Failed so callers can recognise a repeat delete.
    /// </summary>
    AlreadyDeleted,
    Failed
}
