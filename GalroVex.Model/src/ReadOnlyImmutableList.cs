using System.Collections;
using System.Collections.Immutable;

namespace GalroVex.Model;

/// <summary>
/// A list copied once and never changed afterwards.
/// </summary>
public sealed class ReadOnlyImmutableList<T>(IEnumerable<T> items) : IReadOnlyList<T>
{
    private readonly ImmutableList<T> _items = [.. items];

    public T this[int index] => _items[index];

    public int Count => _items.Count;

    public IEnumerator<T> GetEnumerator() => _items.GetEnumerator();

    IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
}
