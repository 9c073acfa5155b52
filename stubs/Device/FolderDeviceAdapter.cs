// Stands in for the device adapter that finds devices plugged in over USB: the folder named by the
// GALROVEX_DEVICE_FOLDER environment variable counts as one device, attached while the folder exists.
// A scan reports what changed on the bus (UsbDeviceAttached / UsbDeviceRemoved).
using System.IO;
using GalroVex.Model.Bus;

namespace GalroVex.Model.Device;

public sealed class FolderDeviceAdapter(IBus bus, string? folder = null) : IDeviceAdapter
{
    /// <summary>Names the device's folder when the constructor is given none.</summary>
    public const string FolderVariable = "GALROVEX_DEVICE_FOLDER";
    /// <summary>Garmin's USB vendor id.</summary>
    const string VendorId = "091e";

    readonly string? _folder = folder ?? Environment.GetEnvironmentVariable(FolderVariable);
    FolderDevice? _device;

    /// <summary>The devices attached at the last scan.</summary>
    public IReadOnlyList<IDevice> Devices => _device is null ? [] : [_device];

    public void Scan()
    {
        var present = !string.IsNullOrEmpty(_folder) && Directory.Exists(_folder);
        if (present && _device is null)
        {
            _device = new FolderDevice(_folder!);
            _ = bus.PublishAsync(new UsbDeviceAttached(VendorId));
        }
        else if (!present && _device is not null)
        {
            _device = null;
            _ = bus.PublishAsync(new UsbDeviceRemoved(VendorId));
        }
    }

    public void Dispose()
    {
    }
}
