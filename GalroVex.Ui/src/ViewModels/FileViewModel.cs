/*
 * Drives the activity list. Imports come from the picker or a drop and are unpacked, checked,
 * converted to FIT, stored and listed. Exports convert the stored bytes into the chosen format.
 * Deletes pass through FileDelete, after RemoteDelete for Garmin-linked files. LoadOrUnload reads
 * a file with a cancellable token and sets its Load state. Failures go to Message, which the
 * notification cards watch.
 */
using System.Collections.ObjectModel;
using System.IO;
using Avalonia.Platform.Storage;
using GalroVex.Data;
using GalroVex.Model;
using GalroVex.Model.Storage;
using ReactiveUI;
using ReactiveUI.SourceGenerators;

namespace GalroVex.Ui.ViewModels;

/// <summary>The user's activities: import, export, delete, and loading one to work on.</summary>
public partial class FileViewModel : ViewModelBase, IFileViewModel
{
    readonly IFileService _files;
    readonly IStorageAdapter _storage;
    /// <summary>
    /// Token source of the load in progress, null otherwise. CancelLoad reaches the running read
    /// through it.
    /// </summary>
    CancellationTokenSource? _loading;

    public FileViewModel(IFileService files, IStorageAdapter storage)
    {
        _files = files;
        _storage = storage;
        FileDelete = new FileDeleteViewModel(files);

        // The stored activities are listed from the start.
        files.Refresh();
        // Every copy of every match from the refresh is passed to GetFile, and the returned value
        // is not kept.
        foreach (var act in files.QueryResults.Matches.SelectMany(w => w.Copies))
        {
            files.GetFile(act);
        }

        // CanLoad, CanUnload and CanCancelLoad are plain getters with no notifications of their
        // own. This subscription raises them whenever the selection, its Load state or LoadingFile
        // changes, so bound buttons update.
        this.WhenAnyValue(x => x.SelectedFile, x => x.SelectedFile!.Load, x => x.LoadingFile)
            .Subscribe(_ =>
            {
                this.RaisePropertyChanged(nameof(CanLoad));
                this.RaisePropertyChanged(nameof(CanUnload));
                this.RaisePropertyChanged(nameof(CanCancelLoad));
            });
    }

    public ObservableCollection<OpenFile> Files => _files.Files;

    public FileDeleteViewModel FileDelete { get; }

    public FileRemoteDeleteViewModel? RemoteDelete { get; set; }

    /// <summary>Why the last import, load or export did not go through.</summary>
    [Reactive]
    public partial string? Message { get; set; }

    public double ScrollPercent { get; set; }

    [Reactive]
    public partial bool IsDragActive { get; set; }

    [Reactive]
    public partial OpenFile? SelectedFile { get; set; }

    /// <summary>The file being read, until it is loaded or its loading is cancelled.</summary>
    [Reactive]
    public partial OpenFile? LoadingFile { get; set; }

    /// <summary>
    /// For a selected, unloaded file that is not being read, this is true. While it is read,
    /// LoadingFile equals it, so this is false and CanCancelLoad is true.
    /// </summary>
    public bool CanLoad => SelectedFile is { } f && f.Load == LoadState.None && LoadingFile != f;

    public bool CanUnload => SelectedFile is { } f && f.Load != LoadState.None;

    public bool CanCancelLoad => SelectedFile is { } f && LoadingFile == f;

    public async Task HandleImportClicked()
    {
        if (await _storage.OpenFileAsync() is { } version)
        {
            await ImportAsync(version);
        }
    }

    public async Task HandleExportClicked(OpenFile file)
    {
        var bytes = file.Activity.Version!.Bytes;
        var formats = await Exporter.GetFormatsAsync(bytes);
        try
        {
            // The preferred format comes from the stored bytes themselves.
            await _storage.SaveAsync(file.Activity.Name ?? "", formats, FileFormat.DetectOrAssumeFit(bytes),
                async format => (await Exporter.GetBytesAsync(bytes, format)).Match(b => b, e => throw new InvalidOperationException(e)));
        }
        catch (InvalidOperationException e)
        {
            Message = e.Message;
        }
    }

    /// <summary>Asks first about the Garmin Connect copy of a linked activity.</summary>
    public void HandleDeleteClicked(OpenFile file)
    {
        // The remote dialog runs first and receives the local confirmation as what to do next.
        if (RemoteDelete is { } remote && file.Activity.FindLink(OnlineSite.Garmin) is not null)
            remote.Show([file], () => FileDelete.Show(file));
        else
            FileDelete.Show(file);
    }

    public async void HandleFileDropped(IStorageFile file)
    {
        if (await FileVersion.FromStorage(file) is { } version)
        {
            await ImportAsync(version);
        }
    }

    /// <summary>
    /// Each activity in the file (a .gz or .zip may hold several) is stored, a track as its FIT
    /// conversion, and listed.
    /// </summary>
    public async Task ImportAsync(FileVersion version)
    {
        // Message is cleared first, so that a failure equal to the previous one is set anew and
        // shown again. When several parts fail, each overwrites Message, so the last failure
        // remains.
        Message = null;
        var parts = version.Unpack();
        // An empty result reports and then skips the loop.
        if (parts.Count == 0)
        {
            Message = $"{version.Name}: no activity found";
        }

        foreach (var part in parts)
        {
            if (await ActivityReader.FindImportFailureAsync(part.Bytes) is { } failure)
            {
                Message = $"{part.Name}: {failure}";
                continue;
            }
            // This check runs only after the import-failure check has passed.
            if (FileFormat.Detect(part.Bytes) is null)
            {
                Message = $"{part.Name}: not a FIT, TCX or GPX file";
                continue;
            }

            // The stored name keeps the part's base name with the converted format's extension;
            // for example, "walk.gpx" becomes "walk" plus that extension.
            var (bytes, format) = await ActivityReader.ConvertToFitAsync(part.Bytes);
            var act = new Activity
            {
                Name = Path.GetFileNameWithoutExtension(part.Name),
                Version = new FileVersion(Path.ChangeExtension(part.Name, format.Extension), bytes),
                StartTime = await ActivityReader.ReadStartTimeAsync(bytes) ?? default,
            };
            // The activity is stored before it is listed. Each part becomes selected in turn, so
            // the last one imported stays selected.
            await _files.CreateAsync(act);
            var file = new OpenFile { Activity = act, ImportedAt = DateTime.Now };
            _files.Add(file);
            SelectedFile = file;
        }
    }

    public async void LoadOrUnload(OpenFile file)
    {
        // The call toggles: any non-None state, NeedsTimestamps included, is reset to None without
        // reading.
        if (file.Load != LoadState.None)
        {
            file.Load = LoadState.None;
            return;
        }

        // A new token source for each load, disposed when the method returns.
        using var loading = new CancellationTokenSource();
        _loading = loading;
        LoadingFile = file;
        try
        {
            var read = await ActivityReader.ReadAsync(file.Activity.Version!.Bytes, ct: loading.Token);
            if (read.TryGetValue(out var r, out var f))
            {
                file.Load = new LoadState.Loaded(r.Fit);
                if (r.Recoveries.Count > 0)
                {
                    await _files.SaveRecoveriesAsync(file, r.Fit, r.Recoveries);
                }
            }
            else if (f is ReadFailure.NoTimestamps n)
            {
                // A file without timestamps is not reported. It moves to NeedsTimestamps with the
                // track the failure carries.
                file.Load = new LoadState.NeedsTimestamps(n.Track);
            }
            else
            {
                Message = $"{file.Activity.Name}: {f.Message}";
            }
        }
        catch (OperationCanceledException)
        {
        }
        finally
        {
            // These are cleared after success, failure or cancellation alike, which re-enables
            // Load through the constructor's subscription. A cancelled read leaves Load unchanged
            // and sets no message.
            _loading = null;
            LoadingFile = null;
        }
    }

    /// <summary>
    /// Does nothing when no load is running.
    /// </summary>
    public void CancelLoad() => _loading?.Cancel();
}
