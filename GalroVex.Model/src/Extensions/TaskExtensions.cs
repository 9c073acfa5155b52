using System.Runtime.CompilerServices;

namespace GalroVex.Model.Extensions;

public static class TaskExtensions
{
    /// <summary>
    /// Awaits without coming back to the captured context (<see cref="AsyncContext.Any"/>).
    /// </summary>
    public static ConfiguredTaskAwaitable AnyContext(this Task task) => task.ConfigureAwait(false);

    public static ConfiguredTaskAwaitable<T> AnyContext<T>(this Task<T> task) => task.ConfigureAwait(false);
}
