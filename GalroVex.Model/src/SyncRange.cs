namespace GalroVex.Model;

/// <summary>An optional calendar-date range used to bound a sync.</summary>
public sealed record SyncRange(DateTime? From, DateTime? To)
{
    /// <summary>True when <paramref name="start"/>'s calendar date falls within the range.</summary>
    public bool Contains(DateTime start) => !IsBefore(start) && (To is not { } to || start.Date <= to.Date);

    /// <summary>True when <paramref name="start"/>'s calendar date is before the range's start.</summary>
    public bool IsBefore(DateTime start) => From is { } from && start.Date < from.Date;
}
