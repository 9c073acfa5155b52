/*
 * Named, identified device whose files are listed as an async stream and fetched as byte arrays,
 * both cancellable.
 */
namespace GalroVex.Model.Device;
public interface IDevice
{
    string Name { get; }
    string Id { get; }
    IAsyncEnumerable<DeviceFile> ListAsync(CancellationToken ct);
    Task<byte[]> TransferAsync(DeviceFile file, CancellationToken ct);
}
