namespace GalroVex.Model.Device;

// GarminLayout is the conventional file layout a Garmin device mirrors to USB mass storage (the GARMIN system directory).
public static class GarminLayout
{
    // GarminFolder is the device system directory holding the file tree.
    public const string GarminFolder = "GARMIN";
    // ActivityFolder is the subdirectory holding recorded activity files.
    public static readonly IReadOnlyList<string> ActivityFolder = [GarminFolder, "Activity"];

    // DeviceXml is the file holding device identity - serial number, part number, product description.
    public const string DeviceXml = "GarminDevice.xml";

    // IsActivityFile reports whether a file name is a real (non-hidden) FIT file.
    // macOS drops AppleDouble "._" sidecars next to real files; those are metadata mirrors, not FIT data.
    public static bool IsActivityFile(string name) =>
        !name.StartsWith('.') && name.EndsWith(".fit", StringComparison.OrdinalIgnoreCase);
}
