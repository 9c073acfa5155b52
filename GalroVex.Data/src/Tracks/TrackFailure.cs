namespace GalroVex.Data.Tracks;

/// <summary>Why a track will not convert to a FIT file.</summary>
public abstract record TrackFailure
{
    /// <summary>No point carries a timestamp, so the track cannot be placed in time.</summary>
    public sealed record NoTimestamps(Track Track) : TrackFailure;
}
