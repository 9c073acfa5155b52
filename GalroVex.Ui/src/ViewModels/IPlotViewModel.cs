/*
 * Plot contract: handle a wheel delta, and select coordinates between minX and maxX.
 */
namespace GalroVex.Ui.ViewModels;

public interface IPlotViewModel
{
    void HandleWheel(double delta);
    void SelectCoordinates(double minX, double maxX);
}
