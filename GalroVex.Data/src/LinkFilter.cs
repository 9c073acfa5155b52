using GalroVex.Model;

namespace GalroVex.Data;

/// <summary>
/// What a link-filter facet means, judged against the sites a run is linked to.
/// </summary>
/// <remarks>
/// <see cref="All"/> lists them in the facet's order: <c>Any</c> for no filter, one <c>LinkedTo</c> per known site, then
/// <c>LinkedEverywhere</c> and <c>Unlinked</c>.
/// </remarks>
public abstract record LinkFilter
{
    /// <summary>Every filter, in the facet's order.</summary>
    public static IReadOnlyList<LinkFilter> All =>
    [
        new Any(),
        .. OnlineSite.All.Select(s => new LinkedTo(s)),
        new LinkedEverywhere(),
        new Unlinked()
    ];

    /// <summary>
    /// The private constructor means only the nested records can derive, so Fits' switch sees a
    /// closed set and its default arm only ever matches Any.
    /// </summary>
    private LinkFilter() { }

    public sealed record Any : LinkFilter
    {
        public override string ToString() => "Any";
    }

    public sealed record LinkedTo(OnlineSite Site) : LinkFilter
    {
        /// <summary>
        /// Labels each per-site entry with the site's name, so the facet shows one readable entry
        /// per known site.
        /// </summary>
        public override string ToString() => Site.Name;
    }

    public sealed record LinkedEverywhere : LinkFilter
    {
        public override string ToString() => "Every site";
    }

    public sealed record Unlinked : LinkFilter
    {
        public override string ToString() => "None";
    }

    /// <summary>Whether a run whose known sites are <paramref name="linked"/> belongs under this filter.</summary>
    public bool Fits(IReadOnlySet<OnlineSite> linked) => this switch
    {
        LinkedTo t => linked.Contains(t.Site),
        LinkedEverywhere => OnlineSite.All.All(linked.Contains),
        Unlinked => linked.Count == 0,
        _ => true
    };
}
