using System.Reactive.Disposables;

namespace GalroVex.Model.Bus;
/// <summary>
/// The program's own bus: a published event goes to every handler subscribed to its type, in the
/// order they subscribed, each awaited before the next.
/// </summary>
public sealed class EventBus : IBus
{
    readonly List<(Type Type, Func<IEvent, Task> Handler)> _handlers = [];

    public async Task PublishAsync(IEvent value)
    {
        Func<IEvent, Task>[] handlers;
        lock (_handlers)
        {
            handlers = _handlers.Where(h => h.Type.IsInstanceOfType(value)).Select(h => h.Handler).ToArray();
        }
        foreach (var handler in handlers)
        {
            await handler(value);
        }
    }

    public IDisposable Subscribe<T>(Func<T, Task> handler) where T : IEvent
    {
        (Type, Func<IEvent, Task>) entry = (typeof(T), e => handler((T)e));
        lock (_handlers)
        {
            _handlers.Add(entry);
        }
        return Disposable.Create(() =>
        {
            lock (_handlers)
            {
                _handlers.Remove(entry);
            }
        });
    }

    public IDisposable Subscribe<T>(Action<T> handler) where T : IEvent => Subscribe<T>(e =>
    {
        handler(e);
        return Task.CompletedTask;
    });
}
