/*
 * Exposes the map view model and an IsCompact flag, both read-only.
 */
namespace GalroVex.Ui.ViewModels;

public interface IMainViewModel
{
    public IMapViewModel Map { get; }

    public bool IsCompact { get; }
}
