namespace GalroVex.Model;

/// <summary>A cache that forgets its least recently used entry when full.</summary>
public sealed class LruCache<TKey, TValue>
    where TKey : notnull
{
    /// <summary>
    /// The dictionary and the list always hold the same keys; every change touches both under the
    /// lock.
    /// </summary>
    private readonly Dictionary<TKey, LinkedListNode<(TKey Key, TValue Value)>> _nodes;
    private readonly LinkedList<(TKey Key, TValue Value)> _newestFirst;
    private readonly Lock _lock;
    private int _capacity;

    /// <summary>Two places hold each entry: a dictionary to find it, and an order by age.</summary>
    public LruCache(int capacity)
    {
        _capacity = capacity;
        _nodes = [];
        _newestFirst = [];
        _lock = new();
    }

    /// <summary>Gets an entry and makes it the most recent, when filed.</summary>
    public bool TryGet(TKey key, out TValue value)
    {
        using var scope = _lock.EnterScope();

        if (!_nodes.TryGetValue(key, out var node))
        {
            value = default!;
            return false;
        }

        // Moving the node to the front is a write, so even reads must take the lock.
        _newestFirst.Remove(node);
        _newestFirst.AddFirst(node);
        value = node.Value.Value;
        return true;
    }

    /// <summary>Files an entry, and makes it the most recent.</summary>
    public void Set(TKey key, TValue value)
    {
        using var scope = _lock.EnterScope();

        // A key already filed is unlinked first, so a key never appears twice in the order list.
        if (_nodes.Remove(key, out var node))
        {
            _newestFirst.Remove(node);
        }

        _nodes[key] = _newestFirst.AddFirst((key, value));

        // At most one entry is evicted per call, the oldest. With capacity 0 the entry just added
        // is evicted at once, so nothing is kept.
        if (_newestFirst.Count > _capacity)
        {
            _nodes.Remove(_newestFirst.Last!.Value.Key);
            _newestFirst.RemoveLast();
        }
    }

}
