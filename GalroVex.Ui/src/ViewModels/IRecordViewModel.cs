/*
 * Tracks a selection as SelectedIndex and SelectionCount, both readable and settable.
 */
namespace GalroVex.Ui.ViewModels;

public interface IRecordViewModel
{
    int SelectedIndex { get; set; }
    int SelectionCount { get; set; }
}
