/*
 * Disposable adapter exposing one Scan operation that takes no arguments and returns nothing.
 */
namespace GalroVex.Model.Device;
public interface IDeviceAdapter : IDisposable
{
    void Scan();
}
