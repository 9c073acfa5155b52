using GalroVex.Model.Bus;

namespace GalroVex.Model;

/// <summary>
/// Downloads an activity and, should anything go wrong, tries again. Activities that fail are skipped,
/// but only a few times in a row.
/// </summary>
public sealed class DownloadRetry(IBus bus, Operation op, OnlineSite site, TimeSpan? delay = null)
{
	/// <summary>
	/// Total tries per activity, passed to Retry.RetryAsync along with the delay.
	/// </summary>
	public const int Attempts = 3;
	
	/// <summary>
	/// After this many failed activities in a row, the error is passed on instead of the activity
	/// being skipped.
	/// </summary>
	public const int MaxFailuresInARow = 3;
	
	public const string NetworkErrorReason = "Network error";
	
	/// <summary>How long to wait before retrying.</summary>
	private static readonly TimeSpan DefaultDelay = TimeSpan.FromSeconds(5);

	private readonly TimeSpan _delay = delay ?? DefaultDelay;

	/// <summary>How many activities in a row have failed to download.</summary>
	private int _failuresInARow;

	/// <summary>
	/// Runs <paramref name="download"/> for the activity with <paramref name="activityId"/>, retrying
	/// a few times if the connection breaks.
	/// </summary>
	/// <returns>
	/// An empty result if the activity is skipped: when the connection broke, or when
	/// <paramref name="skipReason"/> gives a reason for the error.
	/// </returns>
	public async Task<Result<byte[], TError>> DownloadAsync<TError>(
		long activityId,
		Func<Task<Result<byte[], TError>>> download,
		Func<TError, string?>? skipReason = null)
	{
		// Network errors and site errors with a skip reason both feed one shared counter, which is
		// reset only by an activity that is not skipped.
		Result<byte[], TError> result;

		try
		{
			// Retries only errors that IsNetworkError accepts; anything else leaves here at once.
			result = await Retry.RetryAsync(download, IsNetworkError, Attempts, _delay, op.Ct);
		}
		catch (Exception e) when (IsNetworkError(e))
		{
			// The activity can’t be downloaded, so it’s skipped.
			if (++_failuresInARow >= MaxFailuresInARow)
				throw;

			// The third failure in a row rethrows at once, so only the first two are logged and
			// published as skipped.
			Log.Error($"Could not download {site.Name} activity {activityId}; skipped: {e}");
			await bus.PublishAsync(new ActivityDownloadFailed(op.Id, site, activityId, NetworkErrorReason));
			return Array.Empty<byte>();
		}

		// The site replied with an error that has a reason to skip the activity.
		if (!result.TryGetValue(out _, out var error)
			&& skipReason?.Invoke(error) is { } reason)
		{
			// On reaching the limit, the error result is passed back to the caller rather than
			// thrown.
			if (++_failuresInARow >= MaxFailuresInARow)
				return result;

			Log.Error($"Could not download {site.Name} activity {activityId}; skipped: {reason}");
			await bus.PublishAsync(new ActivityDownloadFailed(op.Id, site, activityId, reason));
			return Array.Empty<byte>();
		}

		// A success, or an error with no skip reason, breaks the run of failures.
		_failuresInARow = 0;
		return result;
	}


	/// <summary>
	/// Has there been a problem connecting (as opposed to, say, a rate limit response)?
	/// </summary>
	private bool IsNetworkError(Exception e) => e switch
	{
		System.Net.Http.HttpRequestException or System.IO.IOException => true,
		OperationCanceledException => !op.Ct.IsCancellationRequested,
		_ => false,
	};
}
