using System.ComponentModel;

namespace GalroVex.Model.Tests;

public class ModelTests
{
    [Fact]
    public void Link_keeps_one_link_per_site_in_site_order_and_notifies()
    {
        var activity = new Activity();
        var changes = Changes(activity);

        // The Strava URL adds a Strava link (7), which Link(Strava, 8) then replaces.
        activity.SetUrl("https://www.strava.com/activities/7");
        activity.Link(OnlineSite.Garmin, 1);
        activity.Link(OnlineSite.Strava, 8);

        // Garmin comes first though it was linked after Strava: links follow site order, not
        // insertion order.
        Assert.Equal([new ActivityLink(OnlineSite.Garmin, 1), new ActivityLink(OnlineSite.Strava, 8)], activity.Links);
        // Each of the three calls raises one Links change.
        Assert.Equal(3, changes.Count(c => c == nameof(Activity.Links)));
    }

    private static List<string?> Changes(INotifyPropertyChanged source)
    {
        List<string?> names = [];
        source.PropertyChanged += (_, e) => names.Add(e.PropertyName);
        return names;
    }
}
