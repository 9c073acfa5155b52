/*
 * Holds the reactive model of one device activity file, where most settable properties raise
 * change notifications through ReactiveUI and a few are plain auto-properties. Links to online
 * sites are kept as a replaced, never mutated, list with at most one entry per site, sorted by
 * site order. SetUrl feeds a URL through each known site's parser and records the first match via
 * Link. RedoVersion is derived from UndoneVersion and Version.
 */
using Microsoft.Extensions.Logging;
using ReactiveUI;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Units;

namespace GalroVex.Model
{
    /// <summary>
    /// The model of an activity file produced by a device - the root object for those files.
    /// </summary>
    public class Activity : ReactiveUI.ReactiveObject
    {
        private string? id;
        public string? Id { get => id; set => this.RaiseAndSetIfChanged(ref id, value); }

        private FileVersion? version;
        public FileVersion? Version { get => version; set => this.RaiseAndSetIfChanged(ref version, value); }

        private FileVersion? undoneVersion;
        public FileVersion? UndoneVersion { get => undoneVersion; set => this.RaiseAndSetIfChanged(ref undoneVersion, value); }

        /// <summary>
        /// Redo is offered only when the undone version's edit started from the current version;
        /// e.g. Version.Id "a" and UndoneVersion.MadeBy.PreviousId "a" yields UndoneVersion, while
        /// any other pairing or a missing edit yields null.
        /// </summary>
        public FileVersion? RedoVersion => UndoneVersion?.MadeBy is { } edit && edit.PreviousId == Version?.Id ? UndoneVersion : null;

        private ActivityOrigin _origin;
        public ActivityOrigin Origin { get => _origin; set => this.RaiseAndSetIfChanged(ref _origin, value); }

        private IReadOnlyList<ActivityLink> links;
        public IReadOnlyList<ActivityLink> Links { get => links; set => this.RaiseAndSetIfChanged(ref links, value); }

        private string? name;
        public string? Name { get => name; set => this.RaiseAndSetIfChanged(ref name, value); }

        private string? description;
        public string? Description { get => description; set => this.RaiseAndSetIfChanged(ref description, value); }

        /// <summary>
        /// Type, DeviceName, Duration, Distance, BucketUrl and LastUpdated are plain properties and
        /// raise no change notification.
        /// </summary>
        public string? Type { get; set; }

        public string? DeviceName { get; set; }

        private DateTime startTime;
        public DateTime StartTime { get => startTime; set => this.RaiseAndSetIfChanged(ref startTime, value); }

        public DateTime StartTimeLocal => StartTime.ToLocalTime();
        public long Duration { get; set; }
        public Quantity? Distance { get; set; }
        public string? BucketUrl { get; set; }

        public DateTime? LastUpdated { get; set; }

        public ActivityLink? FindLink(OnlineSite site) => Links.FirstOrDefault(l => l.Site == site);

        public void Link(OnlineSite site, long id)
        {
            // Dropping any existing link for the site before appending keeps one link per site,
            // and sorting by Site.Order makes the result independent of call order; assigning
            // through Links raises the change notification.
            Links = new ReadOnlyImmutableList<ActivityLink>(Links
                .Where(l => l.Site != site)
                .Append(new ActivityLink(site, id))
                .OrderBy(l => l.Site.Order));
        }

        public void Unlink(OnlineSite site)
        {
            Links = new ReadOnlyImmutableList<ActivityLink>(Links.Where(l => l.Site != site));
        }

        public void SetUrl(string? url)
        {
            if (url is null)
                return;

            // Sites are tried in OnlineSite.All order and the first that yields an id wins; if
            // none match, Links is left untouched.
            foreach (var site in OnlineSite.All)
            {
                var id = site.FindActivityId(url);
                if (id is not null)
                {
                    Link(site, id.Value);
                    break;
                }
            }
        }

        public Activity()
        {
            Id = "";
            Origin = new ActivityOrigin.File();
            // Starting with an empty list lets FindLink, Link and Unlink run on a new instance.
            Links = [];
        }
    }

    public sealed record ActivityLink(OnlineSite Site, long Id)
    {
        public string Url => Site.GetActivityUrl(Id);

        public string SiteName => Site.DisplayName;
    }
}
