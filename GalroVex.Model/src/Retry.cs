/*
 * Provides a once-per-second polling loop bounded by time and an optional count, and a retry loop
 * with a linearly growing delay.
 */
namespace GalroVex.Model;

public static class Retry
{
	public static async Task RepeatAsync(Func<bool> callback, TimeSpan duration, int count = 0)
	{
		var start = DateTime.UtcNow;
		var i = 0;
		while (DateTime.UtcNow - start < duration)
		{
			// A count of 0 means no limit. The count is checked first, so a count of 3 calls the
			// callback at most 3 times.
			if (count > 0 && i == count || callback())
			{
				break;
			}

			await Task.Delay(1000);
			i++;
		}
	}

	public static async Task<T> RetryAsync<T>(
		Func<Task<T>> action,
		Func<Exception, bool> shouldRetry,
		int attempts,
		TimeSpan delay,
		CancellationToken ct = default)
	{
		var attempt = 1;
		while (true)
		{
			try
			{
				return await action();
			}
			catch (Exception ex) when (attempt < attempts && shouldRetry(ex))
			{
				// Failures on the last attempt, or ones rejected by shouldRetry, propagate
				// unchanged.
				Log.Warn($"Attempt {attempt} of {attempts} failed: {ex.Message}");
				// With a 2 s delay, the waits are 2 s and then 4 s.
				await Task.Delay(delay * attempt, ct);
				attempt++;
			}
		}
	}
}
