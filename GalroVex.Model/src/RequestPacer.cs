namespace GalroVex.Model;

/// <summary>Spaces our requests so a site never sees bursts from us.</summary>
public sealed class RequestPacer
{
    /// <summary>How long to wait between requests when syncing.</summary>
    public static readonly TimeSpan SyncGap = TimeSpan.FromSeconds(1.5);

    private readonly SemaphoreSlim _turn;
    private DateTime _last;

    public RequestPacer(TimeSpan gap)
    {
        Gap = gap;
        _turn = new(1);
        _last = DateTime.MinValue;
    }

    public TimeSpan Gap { get; }

    /// <summary>Waits until this request may go, then marks the time.</summary>
    public async Task WaitAsync(CancellationToken ct = default)
    {
        // One caller at a time, so concurrent callers queue instead of all seeing the same old
        // time.
        await _turn.WaitAsync(ct);

        try
        {
            // The first call waits for nothing, since _last starts at DateTime.MinValue.
            var wait = _last + Gap - DateTime.UtcNow;

            if (wait > TimeSpan.Zero)
            {
                await Task.Delay(wait, ct);
            }

            // The time is marked when the request is released, not when it finishes, so the gap
            // runs from start to start.
            _last = DateTime.UtcNow;
        }
        finally
        {
            _turn.Release();
        }
    }

    /// <summary>The rough time a run of requests takes.</summary>
    public string Estimate(int requests)
    {
        var total = Gap * requests;

        // For example, 100 requests at 1.5 s take 150 s, shown as "about 3 min".
        return total.TotalMinutes < 1
            ? "under a minute"
            : $"about {Math.Ceiling(total.TotalMinutes)} min";
    }

}
