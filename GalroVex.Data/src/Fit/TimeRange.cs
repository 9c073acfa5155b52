namespace GalroVex.Data.Fit;

/// <summary>A span of time whose end is never before its start.</summary>
public sealed record TimeRange
{
    public DateTime From { get; }
    public DateTime To { get; }

    public TimeRange(DateTime from, DateTime to)
    {
        From = from;
        // An end before the start collapses to an empty range at the start rather than throwing.
        To = to < from ? from : to;
    }
}
