using GalroVex.Model.Device;

namespace GalroVex.Ui.ViewModels;

/// <summary>One file on a device, listed for import.</summary>
public class DeviceFileViewModel(IDevice device, DeviceFile file) : ViewModelBase
{
    public IDevice Device => device;

    public DeviceFile File => file;

    public string Name => file.Name;
}
