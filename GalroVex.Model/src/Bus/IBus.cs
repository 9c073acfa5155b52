/*
 * Publishes IEvent values and registers typed handlers, sync or async, each returning an
 * IDisposable.
 */
namespace GalroVex.Model.Bus;
public interface IBus
{
    Task PublishAsync(IEvent value);
    IDisposable Subscribe<T>(Func<T, Task> handler) where T : IEvent;
    IDisposable Subscribe<T>(Action<T> handler) where T : IEvent;
}
