/*
 * Holds the files waiting for a delete confirmation. Confirming deletes each one from storage and
 * drops it from the service's list, while cancelling just hides and empties. Other view models
 * also fill Files and set IsVisible directly.
 */
using System.Collections.ObjectModel;
using GalroVex.Data;
using ReactiveUI.SourceGenerators;

namespace GalroVex.Ui.ViewModels;

/// <summary>Asks before the given files are deleted.</summary>
public partial class FileDeleteViewModel(IFileService files) : ViewModelBase
{
    [Reactive]
    public partial bool IsVisible { get; set; }

    public ObservableCollection<OpenFile> Files { get; } = [];

    public void Show(OpenFile file)
    {
        Files.Clear();
        Files.Add(file);
        IsVisible = true;
    }

    public async Task HandleConfirmDeleteClicked()
    {
        // The dialog is hidden before the awaits, so it cannot be confirmed twice while deletion
        // runs.
        IsVisible = false;
        foreach (var file in Files)
        {
            await files.DeleteAsync(file.Activity);
            files.Remove(file);
        }
        Files.Clear();
    }

    public void HandleCancelDeleteClicked()
    {
        IsVisible = false;
        Files.Clear();
    }
}
