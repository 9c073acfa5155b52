// Stands in for the device adapter that finds devices plugged in over USB: the folder named by the
// GALROVEX_DEVICE_FOLDER environment variable counts as one device, attached while the folder exists.
// A scan reports what changed on the bus (UsbDeviceAttached / UsbDeviceRemoved); as a real adapter
// learns of a device plugged in or out by itself, the folder is scanned every second too.
using System.IO;
using GalroVex.Model.Bus;

namespace GalroVex.Model.Device;

public sealed class FolderDeviceAdapter : IDeviceAdapter
{
    /// <summary>Names the device's folder when the constructor is given none.</summary>
    public const string FolderVariable = "GALROVEX_DEVICE_FOLDER";
    /// <summary>Garmin's USB vendor id.</summary>
    const string VendorId = "091e";
    static readonly TimeSpan WatchInterval = TimeSpan.FromSeconds(1);

    readonly IBus _bus;
    readonly string? _folder;
    readonly Timer _watch;
    FolderDevice? _device;

    /// <summary>The scans run on the thread that makes the adapter (the UI's), where the bus's handlers expect them.</summary>
    public FolderDeviceAdapter(IBus bus, string? folder = null)
    {
        _bus = bus;
        _folder = folder ?? Environment.GetEnvironmentVariable(FolderVariable);
        // Without one, the plain context posts to the thread pool.
        var context = SynchronizationContext.Current ?? new SynchronizationContext();
        _watch = new Timer(_ => context.Post(_ => Scan(), null), null, WatchInterval, WatchInterval);
    }

    /// <summary>The devices attached at the last scan.</summary>
    public IReadOnlyList<IDevice> Devices => _device is null ? [] : [_device];

    public void Scan()
    {
        var present = !string.IsNullOrEmpty(_folder) && Directory.Exists(_folder);
        if (present && _device is null)
        {
            _device = new FolderDevice(_folder!);
            _ = _bus.PublishAsync(new UsbDeviceAttached(VendorId));
        }
        else if (!present && _device is not null)
        {
            _device = null;
            _ = _bus.PublishAsync(new UsbDeviceRemoved(VendorId));
        }
    }

    public void Dispose() => _watch.Dispose();
}
