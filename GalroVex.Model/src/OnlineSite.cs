namespace GalroVex.Model;

using System.Text.RegularExpressions;

/// <summary>An online activity site we can talk to.</summary>
public sealed record OnlineSite(string Name, string DisplayName, string ActivityUrlFormat, Regex ActivityUrlPattern)
{
    /// <summary>
    /// Names are the identity of a site: Find, Equals and the hash all use Name alone.
    /// </summary>
    public static readonly OnlineSite Garmin = new(
        Name: "Garmin",
        DisplayName: "Garmin Connect",
        ActivityUrlFormat: "https://connect.garmin.com/activity/{0}",
        ActivityUrlPattern: new(@"connect\.garmin\.com/.*activity/(\d+)")
    );

    public static readonly OnlineSite Strava = new(
        Name: "Strava",
        DisplayName: "Strava",
        ActivityUrlFormat: "https://www.strava.com/activities/{0}",
        ActivityUrlPattern: new(@"strava\.com/activities/(\d+)")
    );

    /// <summary>All sites we know, in the order they show.</summary>
    public static readonly IReadOnlyList<OnlineSite> All = [Garmin, Strava];

    /// <summary>The position of a site in the list.</summary>
    public int Order => All.TakeWhile(s => s != this).Count();

    /// <summary>Gets a site by its name, where it exists.</summary>
    public static OnlineSite? Find(string name)
    {
        return All.FirstOrDefault(s => s.Name == name);
    }

    /// <summary>The link to an activity on this site.</summary>
    public string GetActivityUrl(long id)
    {
        return string.Format(ActivityUrlFormat, id);
    }

    /// <summary>The activity a link is about, on this site, where it is one.</summary>
    public long? FindActivityId(string url)
    {
        // The pattern is not anchored, so the host may sit anywhere in the text, with or without a
        // scheme.
        var match = ActivityUrlPattern.Match(url);
        // Digits too long for a long give null, not an exception.
        return match?.Success == true && long.TryParse(match.Groups[1].Value, out var id) ? id : null;
    }

    /// <summary>Sites are the same when their names are.</summary>
    public bool Equals(OnlineSite? other) => other is not null && Name == other.Name;

    public override int GetHashCode() => Name.GetHashCode();

    public override string ToString() => Name;

}
