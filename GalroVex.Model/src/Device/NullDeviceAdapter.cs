namespace GalroVex.Model.Device;

// NullDeviceAdapter is the no-device IDeviceAdapter; scanning and disposing do nothing.
public sealed class NullDeviceAdapter : IDeviceAdapter
{
    /// <summary>
    /// Nothing to scan, so the no-device case needs no special handling by callers.
    /// </summary>
    public void Scan()
    {
    }

    public void Dispose()
    {
    }
}
