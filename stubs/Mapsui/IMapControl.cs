// Stands in for the Mapsui map control (package not served here). The map renderer is not
// rebuilt: only the type name that the program's IMapViewModel names.
namespace Mapsui.UI;

public interface IMapControl
{
}
