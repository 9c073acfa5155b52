/*
 * Implements the Garmin account and activity reader interfaces without any network access: sign-in
 * accepts any key, sign-out clears it, and every query succeeds with nothing in it. Key is the
 * only state; IsSignedIn reads it, and sign-in and sign-out replace it.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using ReactiveUI;
using ReactiveUI.SourceGenerators;

namespace GalroVex.Model.GarminConnect
{
    public partial class NullGarminPersonalApi: ReactiveObject, IGarminPersonalApi, IGarminReader
    {
        /// <summary>
        /// The source generator raises a change notification each time Key is replaced, so bindings
        /// see sign-in and sign-out.
        /// </summary>
        [Reactive]
        public partial GarminKey Key { get; private set; }

        public bool IsSignedIn => Key.UsableKey != null;


        /// <summary>
        /// Accepts any string, null or empty included, without checking it; ct is ignored and the
        /// task is already complete.
        /// </summary>
        public Task<GarminKey> SignInAsync(string key, CancellationToken ct = default)
        {
            Key = new GarminKey.Accepted(key);
            return Task.FromResult(Key);
        }

        public void SignOut()
        {
            Key = new GarminKey.Missing();
        }

        /// <summary>
        /// Every argument is ignored; the result always holds an empty list, never a refusal.
        /// </summary>
        public Task<Result<List<GarminActivity>, Error.SiteRefusal>> LoadActivities(int limit, int start, DateTime? after, DateTime before, CancellationToken ct = default)
        {
            return Task.FromResult<Result<List<GarminActivity>, Error.SiteRefusal>>(
            new List<GarminActivity>());
        }

        public Task<Result<byte[], Error.SiteRefusal>> DownloadActivityFile(long activityId, ActivityFileType fileFormat)
        {
            return Task.FromResult<Result<byte[], Error.SiteRefusal>>(Array.Empty<byte>());
        }


        public Task<bool> IsDeletedAsync(long activityId)
        {
            return Task.FromResult(false);
        }

        /// <summary>
        /// Sets Key to Missing so that IsSignedIn has a key to read before any sign-in.
        /// </summary>
        public NullGarminPersonalApi()
        {
            Key = new GarminKey.Missing();
        }
    }
}
