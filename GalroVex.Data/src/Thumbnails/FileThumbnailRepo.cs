using System.ComponentModel;
using System.Threading;
using System.Threading.Tasks;
using GalroVex.Model;
using ReactiveUI;

namespace GalroVex.Data.Thumbnails;

/// <summary>Ties a browse entry's thumbnail to the file it came from: the key is the id of the activity's current version, and it changes when the file's activity or that activity's version changes.</summary>
public sealed class FileThumbnailRepo : IThumbnailRepo
{
    private readonly OpenFile _file;
    private readonly ThumbnailService _thumbnails;
    private INotifyPropertyChanged? watched;

    public string? Key => _file.Activity?.Version?.Id;

    public event PropertyChangedEventHandler? PropertyChanged;

    public FileThumbnailRepo(OpenFile file, ThumbnailService thumbnails)
    {
        _file = file;
        _thumbnails = thumbnails;
        // The file's event holds this repo, so the repo lives as long as the file does; nothing
        // here ever unsubscribes.
        _file.PropertyChanged += HandleFileChanged;
        Watch(_file.Activity);
    }

    public Task<ActivityThumbnail> LoadAsync(CancellationToken ct) => _thumbnails.GetAsync(_file, ct);

    private void HandleFileChanged(object? sender, PropertyChangedEventArgs e)
    {
        if (e.PropertyName == nameof(OpenFile.Activity))
        {
            Watch(_file.Activity);
            // Key is raised on every activity swap even if the new version id is the same, so
            // listeners may reload a thumbnail that did not change.
            RaiseKeyChanged();
        }
    }

    private void HandleActivityChanged(object? sender, PropertyChangedEventArgs e)
    {
        if (e.PropertyName == nameof(Activity.Version)) RaiseKeyChanged();
    }

    private void Watch(Activity? act)
    {
        // Unhook the previous activity before hooking the new one, so version changes of an
        // activity no longer attached never raise Key.
        if (watched is not null) watched.PropertyChanged -= HandleActivityChanged;
        watched = act;
        if (watched is not null) watched.PropertyChanged += HandleActivityChanged;
    }

    private void RaiseKeyChanged() => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Key)));
}
