using GalroVex.Data.Fit;
using GalroVex.Data.Tracks;

namespace GalroVex.Data;

/// <summary>Whether an open file's activity has been decoded.</summary>
public abstract record LoadState
{
    /// <summary>Nothing is loaded.</summary>
    public static readonly LoadState None = new NotLoaded();

    private sealed record NotLoaded : LoadState;

    public sealed record Loaded(FitFile Fit) : LoadState;

    /// <summary>The file is a track without timestamps; it loads once they are added.</summary>
    public sealed record NeedsTimestamps(Track Track) : LoadState;
}
