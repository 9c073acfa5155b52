/*
 * Contract for a thumbnail source that raises property-change notifications, exposes a string Key
 * and loads an ActivityThumbnail asynchronously with caller-supplied cancellation.
 */
using System.Collections.Frozen;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Threading;
using GalroVex.Model;
using GalroVex.Data.Thumbnails;
using GalroVex.Data.Fit;
using System.Threading.Tasks;
using System.ComponentModel;

namespace GalroVex.Data.Thumbnails;

public interface IThumbnailRepo : INotifyPropertyChanged
{
    string Key { get; }
    /// <summary>Load the target thumbnail. </summary>
    Task<ActivityThumbnail> LoadAsync(CancellationToken ct);
}
