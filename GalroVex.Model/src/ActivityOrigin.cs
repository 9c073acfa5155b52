/*
 * Models where an activity came from as a closed set of cases: a file, a device, or a download or
 * manual entry tied to an online site. The private constructor limits subclasses to the nested
 * records.
 */
using System.Collections.Generic;
using System.Linq;

namespace GalroVex.Model;

public abstract record ActivityOrigin
{
    private ActivityOrigin() { }

    /// <summary>
    /// Lists file and device first, then one download per site, then one manual entry per site.
    /// </summary>
    public static IReadOnlyList<ActivityOrigin> All =>
    [
        new File(),
        new Device(),
        ..OnlineSite.All.Select(s => new Download(s)),
        ..OnlineSite.All.Select(s => new ManualEntry(s)),
    ];

    public string DisplayName => this switch
    {
        Download d => d.Site.DisplayName,
        ManualEntry m => $"Manual on {m.Site.DisplayName}",
        Device => "Device",
        _ => "File",
    };

    public OnlineSite? FindSite() => this switch
    {
        Download d => d.Site,
        ManualEntry m => m.Site,
        _ => null,
    };

    public sealed record File : ActivityOrigin;
    public sealed record Device : ActivityOrigin;
    public sealed record Download(OnlineSite Site) : ActivityOrigin;
    public sealed record ManualEntry(OnlineSite Site) : ActivityOrigin;
}
