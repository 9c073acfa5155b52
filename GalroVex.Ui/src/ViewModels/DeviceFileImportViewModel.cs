using System.Collections.ObjectModel;
using System.IO;
using GalroVex.Model;
using GalroVex.Model.Bus;
using GalroVex.Model.Device;
using ReactiveUI;
using ReactiveUI.SourceGenerators;
using RxVoid = ReactiveUI.Primitives.RxVoid;

namespace GalroVex.Ui.ViewModels;

/// <summary>
/// Opens when a device is attached and lists its files; the selected ones are imported into the
/// file list.
/// </summary>
public partial class DeviceFileImportViewModel : ViewModelBase
{
    readonly FileViewModel _fileList;
    readonly Notifier _notifier;
    readonly Func<IReadOnlyList<IDevice>> _devices;
    /// <summary>The files imported while the program runs, by device and file id: they are not listed again.</summary>
    readonly HashSet<(string Device, string File)> _imported = [];

    /// <param name="devices">The devices attached now: the bus only says that one came or went.</param>
    public DeviceFileImportViewModel(FileViewModel fileList, Notifier notifier, IBus bus, IDeviceAdapter adapter, Func<IReadOnlyList<IDevice>> devices)
    {
        _fileList = fileList;
        _notifier = notifier;
        _devices = devices;
        bus.Subscribe<UsbDeviceAttached>(async _ =>
        {
            IsVisible = true;
            await ListAsync();
        });
        bus.Subscribe<UsbDeviceRemoved>(_ =>
        {
            foreach (var file in Files.Where(f => !devices().Contains(f.Device)).ToList())
            {
                Files.Remove(file);
                SelectedFiles.Remove(file);
            }
        });
        SelectedFiles.CollectionChanged += (_, _) => this.RaisePropertyChanged(nameof(CanImport));
        this.WhenAnyValue(x => x.IsBusy).Subscribe(_ => this.RaisePropertyChanged(nameof(CanImport)));
        ImportFiles = ReactiveCommand.CreateFromTask(ImportAsync);
        SearchForFiles = ReactiveCommand.CreateFromTask(async () =>
        {
            adapter.Scan();
            await ListAsync();
        });
        Dismiss = ReactiveCommand.Create(() => { IsVisible = false; });
    }

    [Reactive]
    public partial bool IsVisible { get; set; }

    [Reactive]
    public partial bool IsBusy { get; set; }

    [Reactive]
    public partial string? Message { get; set; }

    public ObservableCollection<DeviceFileViewModel> Files { get; } = [];

    public ObservableCollection<DeviceFileViewModel> SelectedFiles { get; } = [];

    public bool CanImport => SelectedFiles.Count > 0 && !IsBusy;

    public ReactiveCommand<RxVoid, RxVoid> ImportFiles { get; }

    public ReactiveCommand<RxVoid, RxVoid> SearchForFiles { get; }

    public ReactiveCommand<RxVoid, RxVoid> Dismiss { get; }

    /// <summary>Adds the files of the attached devices that are not listed or imported yet.</summary>
    async Task ListAsync()
    {
        IsBusy = true;
        foreach (var device in _devices())
        {
            await foreach (var file in device.ListAsync(CancellationToken.None))
            {
                if (!Files.Any(f => f.Device == device && f.File == file) && !_imported.Contains((device.Id, file.Id)))
                {
                    Files.Add(new DeviceFileViewModel(device, file));
                }
            }
        }
        Message = Files.Count == 0 ? "No activity files found" : null;
        IsBusy = false;
    }

    /// <summary>Each selected file is transferred and imported as a file from disk is, then leaves the list.</summary>
    async Task ImportAsync()
    {
        IsBusy = true;
        foreach (var file in SelectedFiles.ToList())
        {
            if (await TransferAsync(file) is { } bytes)
            {
                await _fileList.ImportAsync(new FileVersion(file.Name, bytes));
                _imported.Add((file.Device.Id, file.File.Id));
                Files.Remove(file);
                SelectedFiles.Remove(file);
            }
        }
        IsBusy = false;
    }

    /// <summary>
    /// A file that cannot be read is tried again DeviceRetry.TriesBeforeInUse times, then counts as in
    /// use: the user may try again or skip it (null).
    /// </summary>
    async Task<byte[]?> TransferAsync(DeviceFileViewModel file)
    {
        for (var tries = 1; ; tries++)
        {
            try
            {
                return await file.Device.TransferAsync(file.File, CancellationToken.None);
            }
            catch (IOException) when (tries < DeviceRetry.TriesBeforeInUse)
            {
                await Task.Delay(DeviceRetry.Interval);
            }
            catch (IOException)
            {
                if (!await _notifier.ConfirmAsync("In use", $"{file.Name} is in use on {file.Device.Name}. Continue to try again."))
                {
                    return null;
                }
                tries = 0;
            }
        }
    }
}
