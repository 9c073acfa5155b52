/*
 * Exposes laps in an ObservableCollection, so additions and removals raise change notifications.
 */
using System.Collections.ObjectModel;

namespace GalroVex.Ui.ViewModels;

public interface ILapViewModel
{
    ObservableCollection<LapViewModel> Laps { get; }
}
