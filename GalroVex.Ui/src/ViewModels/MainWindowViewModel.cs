using GalroVex.Data;
using GalroVex.Model.Bus;
using GalroVex.Model.Device;
using GalroVex.Model.Storage;
using GalroVex.Online;
using GalroVex.Ui.Web;

namespace GalroVex.Ui.ViewModels;

public class MainWindowViewModel(IFileService files, IStorageAdapter storage) : ViewModelBase
{
    public string Title => "GalroVex";

    public FileViewModel FileList { get; } = new(files, storage);

    /// <summary>The program's bus: devices are reported on it.</summary>
    public IBus Bus { get; } = new EventBus();

    public NotifyViewModel Notify => field ??= new(files, FileList);

    /// <summary>The device stand-in (stubs/Device): the folder GALROVEX_DEVICE_FOLDER names.</summary>
    FolderDeviceAdapter DeviceAdapter => field ??= new(Bus);

    public DeviceFileImportViewModel DeviceImport => field ??= new(FileList, Notify.Notifier, Bus, DeviceAdapter, () => DeviceAdapter.Devices);

    public LapListViewModel LapList => field ??= new(files, FileList);

    public AutomationViewModel Automation => field ??= new(files, FileList);

    public RecordViewModel Records => field ??= new(files, FileList);

    /// <summary>Garmin Connect's stand-in (stubs/Online): the folder GALROVEX_GARMIN_FOLDER names.</summary>
    GarminConnectClient Garmin => field ??= new();

    /// <summary>The settings file sits in the user's data folder, the one FileService keeps activities in.</summary>
    public SettingsViewModel Settings => field ??= new(files, FileList, Notify.Notifier, new AccountService(), new PaymentService(),
        Garmin, new StravaClient(), new ProcessBrowser(), Path.Combine(FileService.DefaultFolder, "settings.json"));

    /// <summary>
    /// Bound at the start, so the settings are read then: the saved Garmin session is signed in
    /// again before the first remote delete.
    /// </summary>
    public FileRemoteDeleteViewModel RemoteDelete => FileList.RemoteDelete ??= new(Settings.GarminUser, files, Notify.Notifier);
}
