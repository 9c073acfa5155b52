using System.Collections.ObjectModel;
using GalroVex.Data;
using GalroVex.Model;
using GalroVex.Model.GarminConnect;
using ReactiveUI.SourceGenerators;

namespace GalroVex.Ui.ViewModels;

/// <summary>
/// Asks before the Garmin Connect copies of the given activities are deleted, and reports what the
/// site did with each.
/// </summary>
public partial class FileRemoteDeleteViewModel(IGarminWriter garmin, IFileService files, Notifier notifier) : ViewModelBase
{
    Action? _then;

    [Reactive]
    public partial bool IsVisible { get; set; }

    public ObservableCollection<OpenFile> Files { get; } = [];

    /// <summary>Then runs once the question is answered, either way.</summary>
    public void Show(IEnumerable<OpenFile> linked, Action then)
    {
        Files.Clear();
        foreach (var file in linked)
        {
            Files.Add(file);
        }
        _then = then;
        IsVisible = true;
    }

    /// <summary>An activity whose online copy is gone is no longer linked to it.</summary>
    public async Task HandleConfirmDeleteClicked()
    {
        IsVisible = false;
        List<string> results = [];
        foreach (var act in Files.Select(f => f.Activity))
        {
            var result = await garmin.DeleteActivity(act.FindLink(OnlineSite.Garmin)!.Id);
            if (result != RemoteDeleteResult.Failed)
            {
                act.Unlink(OnlineSite.Garmin);
                await files.UpdateAsync(act);
            }
            results.Add(result switch
            {
                RemoteDeleteResult.Deleted => $"{act.Name}: deleted on {OnlineSite.Garmin.DisplayName}",
                RemoteDeleteResult.AlreadyDeleted => $"{act.Name}: already deleted on {OnlineSite.Garmin.DisplayName}",
                _ => $"{act.Name}: could not be deleted on {OnlineSite.Garmin.DisplayName}",
            });
        }
        notifier.Show(OnlineSite.Garmin.DisplayName, string.Join(Environment.NewLine, results));
        Close();
    }

    public void HandleCancelDeleteClicked()
    {
        IsVisible = false;
        Close();
    }

    void Close()
    {
        Files.Clear();
        var then = _then;
        _then = null;
        then?.Invoke();
    }
}
