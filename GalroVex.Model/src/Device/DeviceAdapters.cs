namespace GalroVex.Model.Device;

// DeviceAdapters combines multiple device adapters into a single one, scanning and disposing each in turn.
public sealed class DeviceAdapters : IDeviceAdapter
{
    readonly IReadOnlyList<IDeviceAdapter> _adapters;

    public DeviceAdapters(IReadOnlyList<IDeviceAdapter> adapters) => _adapters = adapters;

    public void Scan()
    {
        // Adapters run in list order; an exception from one stops the rest from scanning.
        foreach (var adapter in _adapters)
        {
            adapter.Scan();
        }
    }

    public void Dispose()
    {
        // An exception here leaves later adapters undisposed.
        foreach (var adapter in _adapters)
        {
            adapter.Dispose();
        }
    }
}
