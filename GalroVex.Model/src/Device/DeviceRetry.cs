namespace GalroVex.Model.Device;

// DeviceRetry holds how many times to retry opening an import before it's assumed to be in use, and how long to wait between tries
public static class DeviceRetry
{
    /// <summary>
    /// With a five second interval, five tries wait about 25 seconds before the import counts as in
    /// use.
    /// </summary>
    public const int TriesBeforeInUse = 5;
    public static readonly TimeSpan Interval = TimeSpan.FromSeconds(5);
}
