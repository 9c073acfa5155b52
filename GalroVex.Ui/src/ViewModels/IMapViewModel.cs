/*
 * Holds a settable Mapsui IMapControl and a settable HasCoordinates flag.
 */
using Mapsui.UI;

namespace GalroVex.Ui.ViewModels;

public interface IMapViewModel
{
    IMapControl Map { get; set; }

    bool HasCoordinates { get; set; }
}
