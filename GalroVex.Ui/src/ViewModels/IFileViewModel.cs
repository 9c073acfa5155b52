/*
 * Contract for a file list view model: scroll and drag state, flags for whether load, unload or
 * cancel is possible, the selected file, and async import and export handlers.
 */
using System.Threading.Tasks;
using Avalonia.Platform.Storage;
using GalroVex.Data;

namespace GalroVex.Ui.ViewModels;

public interface IFileViewModel
{
    double ScrollPercent { get; set; }
    
    /// <summary>
    /// Setter only, so callers can change drag state but cannot read it through this interface.
    /// </summary>
    bool IsDragActive { set; }
        
    bool CanLoad { get; }
        
    bool CanUnload { get; }
        
    bool CanCancelLoad { get; }
        
    OpenFile SelectedFile { get; set; }
        
    Task HandleImportClicked();

    Task HandleExportClicked(OpenFile file);

    void HandleDeleteClicked(OpenFile file);
        
    void HandleFileDropped(IStorageFile file);

    void LoadOrUnload(OpenFile file);

    void CancelLoad();
}
