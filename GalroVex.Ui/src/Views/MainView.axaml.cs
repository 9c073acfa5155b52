/*
 * Wires drag-and-drop on the main view to the file list of the MainWindowViewModel held in
 * DataContext: it toggles the list's IsDragActive flag and hands each dropped storage file to the
 * list.
 */
using Avalonia.Controls;
using Avalonia.Input;
using Avalonia.Platform.Storage;
using GalroVex.Ui.ViewModels;

namespace GalroVex.Ui.Views;

public partial class MainView : UserControl
{
    public MainView()
    {
        InitializeComponent();
        // Files dropped anywhere on the view are imported; the drag overlay shows while one hovers.
        AddHandler(DragDrop.DragEnterEvent, (_, _) => SetDragActive(true));
        AddHandler(DragDrop.DragLeaveEvent, (_, _) => SetDragActive(false));
        AddHandler(DragDrop.DropEvent, (_, e) =>
        {
            SetDragActive(false);
            // Dropped items that are not IStorageFile, such as folders, are skipped, and a null
            // result from TryGetFiles gives an empty loop.
            foreach (var file in e.DataTransfer.TryGetFiles()?.OfType<IStorageFile>() ?? [])
            {
                FileList?.HandleFileDropped(file);
            }
        });
    }

    IFileViewModel? FileList => (DataContext as MainWindowViewModel)?.FileList;

    void SetDragActive(bool active)
    {
        // With no MainWindowViewModel in DataContext, or a null FileList, the drag state change is
        // dropped without error.
        if (FileList is { } fileList)
        {
            fileList.IsDragActive = active;
        }
    }
}
