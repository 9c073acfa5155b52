namespace GalroVex.Model.Device;

// DeviceFile profiles a file on a device as a GalroVex import source
public sealed record DeviceFile(string Id, string Name, DateTime? Timestamp);
