/*
 * Reads an activity's stored file, turns its bytes into a thumbnail and caches the result under
 * the activity's version id, so a new version is read again while repeat calls are served from the
 * cache. GetAsync checks the cache, waits on a semaphore that allows two reads at once, checks
 * again, then reads on a thread-pool task. Any failure other than cancellation is logged and
 * cached as null.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using GalroVex.Model;
using GalroVex.Model.Extensions;

namespace GalroVex.Data.Thumbnails
{
	/// <summary>
	/// Reads activity thumbnails from the stored files and caches them per
	/// file version.
	/// </summary>
	public sealed class ThumbnailService
	{
		const int MaxConcurrentReads = 2;
		const int CachedVersions = 500;

		private IFileService _files;
		private readonly LruCache<string, ActivityThumbnail?> _finished;
		private readonly SemaphoreSlim _reads;
		private readonly ConditionalWeakTable<OpenFile, FileThumbnailRepo> _repos;

		public ThumbnailService(IFileService files)
		{
			_files = files;
			_finished = new LruCache<string, ActivityThumbnail?>(CachedVersions);
			_reads = new SemaphoreSlim(MaxConcurrentReads);
			_repos = new ConditionalWeakTable<OpenFile, FileThumbnailRepo>();
		}

		/// <summary>
		/// One repo per open file, however many callers ask. The table follows
		/// the file, so a collected file gives up its repo with it.
		/// </summary>
		public IThumbnailRepo GetOrAddRepo(OpenFile openFile) => _repos.GetOrAdd(openFile, file => new FileThumbnailRepo(file, this));

		/// <summary>The open file's thumbnail, or <c>null</c> when it has none.</summary>
		public async Task<ActivityThumbnail?> GetAsync(OpenFile openFile, CancellationToken ct = default)
		{
			var activity = openFile.Activity;
			var version = activity?.Version;
			// Without an activity or a version there is no cache key, so null is returned and
			// nothing is cached.
			if (version == null)
				return null;

			if (_finished.TryGet(version.Id, out var cached))
				return cached;

			await _reads.WaitAsync(ct).AnyContext();
			try
			{
				// Another caller may have stored this version while this one waited on the
				// semaphore, so the second check avoids reading the same file twice.
				if (_finished.TryGet(version.Id, out cached))
					return cached;

				var thumbnail = await ReadStoredAsync(activity!.Id, ct).AnyContext();
				// Null results are cached as well, so a version with no thumbnail, or one whose
				// read failed, is not read again.
				_finished.Set(version.Id, thumbnail);
				return thumbnail;
			}
			finally
			{
				_reads.Release();
			}
		}

		private async Task<ActivityThumbnail?> ReadStoredAsync(string activityId, CancellationToken ct)
		{
			try
			{
				return await Task.Run(async () =>
				{
					var bytes = (await _files.ReadAsync(activityId, ct).AnyContext())?.Version?.Bytes;
					if (bytes == null || bytes.Length == 0)
						return null;
					ct.ThrowIfCancellationRequested();

					return await ReadThumbnailsAsync(bytes, ct).AnyContext();
				}, ct).AnyContext();
			}
			catch (Exception ex) when (ex is not OperationCanceledException)
			{
				// Cancellation propagates to the caller and nothing is cached; any other exception
				// becomes a null thumbnail.
				Log.Error(ex);
				return null;
			}
		}

		private static async Task<ActivityThumbnail?> ReadThumbnailsAsync(byte[] bytes, CancellationToken ct)
		{
			var format = FileFormat.Detect(bytes);
			if (format == FileFormat.Gpx)
				return GalroVex.Data.Tracks.GpxReader.Read(bytes).Match(ActivityThumbnail.From, _ => null);
			if (format == FileFormat.Tcx)
				return GalroVex.Data.Tracks.TcxReader.Read(bytes).Match(ActivityThumbnail.From, _ => null);

			var read = await ActivityReader.ReadAsync(bytes, ct: ct).AnyContext();
			// A FIT read that fails only for lack of timestamps still carries its track, which is
			// drawn instead; every other failure gives null.
			return read.Match(r => ActivityThumbnail.From(r.Fit), failure => failure is ReadFailure.NoTimestamps failed
				? ActivityThumbnail.From(failed.Track)
				: null);
		}
	}
}
