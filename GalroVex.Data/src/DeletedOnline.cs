using GalroVex.Model;

namespace GalroVex.Data;

public static class DeletedOnline
{
    /// <summary>Local activities linked to the site that fall within the span the site last listed but no longer list.</summary>
    public static IReadOnlyList<Activity> FindCandidates(IEnumerable<Activity> local, OnlineSite site,
        IReadOnlyCollection<(long Id, DateTime When)> listed)
    {
        // With nothing listed there is no span to compare against, so nothing is treated as
        // deleted.
        if (listed.Count == 0)
            return [];

        var oldest = listed.Min(l => l.When);
        var ids = listed.Select(l => l.Id).ToHashSet();

        // Only activities at or after the oldest listed start count, since older ones fall outside
        // what the listing covered.
        return local
            .Where(a => a.FindLink(site)?.Id is { } id && !ids.Contains(id) && a.StartTime >= oldest)
            .ToList();
    }
}
