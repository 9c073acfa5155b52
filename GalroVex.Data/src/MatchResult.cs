namespace GalroVex.Data;

/// <summary>How a recording fares against an <see cref="ActivityQuery"/>.</summary>
public abstract record MatchResult
{
    public sealed record Match : MatchResult;

    public sealed record NoMatch : MatchResult;

    /// <summary>No criterion failed, but <paramref name="Fields"/> could not be checked.</summary>
    public sealed record Unknown(SummaryFields Fields) : MatchResult;
}
