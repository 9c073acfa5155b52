// Stands in for a real device (a watch or bike computer reached over USB): the activity files of a
// folder on this computer are served as the device's files.
using System.IO;
using System.Runtime.CompilerServices;

namespace GalroVex.Model.Device;

public sealed class FolderDevice(string folder) : IDevice
{
    public string Name { get; } = Path.GetFileName(Path.TrimEndingDirectorySeparator(folder));

    public string Id { get; } = Path.GetFullPath(folder);

    /// <summary>The folder's activity files (GarminLayout.IsActivityFile), named by their path in the folder.</summary>
    public async IAsyncEnumerable<DeviceFile> ListAsync([EnumeratorCancellation] CancellationToken ct)
    {
        foreach (var path in Directory.EnumerateFiles(Id, "*", SearchOption.AllDirectories).Order())
        {
            ct.ThrowIfCancellationRequested();
            if (GarminLayout.IsActivityFile(Path.GetFileName(path)))
            {
                yield return new DeviceFile(Path.GetRelativePath(Id, path), Path.GetFileName(path), File.GetLastWriteTimeUtc(path));
            }
        }
        await Task.CompletedTask;
    }

    /// <summary>A file held open elsewhere throws IOException, as a device's file in use does.</summary>
    public Task<byte[]> TransferAsync(DeviceFile file, CancellationToken ct) => File.ReadAllBytesAsync(Path.Combine(Id, file.Id), ct);
}
