using Dynastream.Fit;
using Activity = GalroVex.Model.Activity;
using GalroVex.Model;
using GalroVex.Model.Search;
using Units;
using static GalroVex.Data.Tests.TestActivity;
using DateTime = System.DateTime;

namespace GalroVex.Data.Tests;

public class QueryTests
{
    /// <summary>A 30 minute run listed by a site, as the site gave it.</summary>
    private static Activity Listed(OnlineSite site, long id, double? meters = 5000, double seconds = 0, string? type = "running")
    {
        // Every copy has the same name and 1800 s duration, so only site, start, distance and type
        // tell them apart.
        var act = new Activity
        {
            Name = "Morning run", Origin = new ActivityOrigin.Download(site), StartTime = Start.AddSeconds(seconds), Type = type,
            Duration = 1800, Distance = meters is { } m ? new Quantity(m, Unit.Meter) : null,
        };
        act.Link(site, id);
        return act;
    }

    [Fact]
    public void A_workout_matches_when_any_of_its_copies_does()
    {
        var garmin = Listed(OnlineSite.Garmin, 1);
        var strava = Listed(OnlineSite.Strava, 2, meters: 5400, seconds: 1);
        // The Strava copy is listed first.
        var group = Assert.IsType<Workout.Group>(Workout.Group.TryFrom([strava, garmin]));
        // Garmin's 5000 m falls outside 5200–6000 and Strava's 5400 m falls inside it, so only the
        // group matches.
        var query = ActivityQuery.All with { Sports = new HashSet<FitSport> { Sports.Create(Sport.Running) }, Meters = NumberRange.Create(5200, 6000) };

        Assert.Same(garmin, group.Primary);
        Assert.IsType<MatchResult.Match>(query.Judge(group));
        Assert.IsType<MatchResult.NoMatch>(query.Judge(new Workout.Single(garmin)));
        // With no type and no distance, the result stays unknown and names both fields.
        Assert.Equal(new MatchResult.Unknown(SummaryFields.Sport | SummaryFields.Distance),
            query.Judge(new Workout.Single(Listed(OnlineSite.Garmin, 3, meters: null, type: null))));
        // Both copies are linked, so the unlinked filter rejects the group.
        Assert.IsType<MatchResult.NoMatch>((query with { Links = new LinkFilter.Unlinked() }).Judge(group));
        // "Morning run" does not contain "swim".
        Assert.IsType<MatchResult.NoMatch>((query with { Search = new SearchText("swim") }).Judge(group));
    }

    [Theory]
    [InlineData("Strava", 2, 5000.0, "running", true)]
    [InlineData("Garmin", 0, 5000.0, "running", false)]
    [InlineData("Strava", 3, 5000.0, "running", false)]
    [InlineData("Strava", 0, 5900.0, "running", false)]
    [InlineData("Strava", 0, null, "ride", false)]
    [InlineData("Strava", 0, null, null, true)]
    public void Copies_group_from_other_sites_within_2_s_15_percent_and_one_sport_family(string site, double seconds, double? meters, string? type, bool grouped)
    {
        var other = Listed(OnlineSite.Find(site)!, 2, meters, seconds, type);

        // 5900 m is 18% over 5000 m, past the 15% limit. A missing distance or type does not stop
        // grouping.
        Assert.Equal(grouped, Workout.Group.TryFrom([Listed(OnlineSite.Garmin, 1), other]) is not null);
    }

    [Fact]
    public void An_activity_the_site_no_longer_lists_within_its_listing_is_a_deleted_candidate()
    {
        // Starts a day before the listing begins, so it lies outside the listed window.
        var older = Listed(OnlineSite.Garmin, 9, seconds: -86400);
        var kept = Listed(OnlineSite.Garmin, 1);
        // Starts within the listing's span, but id 2 is not among the listed ids.
        var gone = Listed(OnlineSite.Garmin, 2, seconds: 3600);
        // Has the same id but belongs to another site, so it is not judged against Garmin's
        // listing.
        var elsewhere = Listed(OnlineSite.Strava, 2, seconds: 3600);
        (long, DateTime)[] listed = [(1, Start), (3, Start.AddDays(1))];

        Assert.Equal([gone], DeletedOnline.FindCandidates([older, kept, gone, elsewhere], OnlineSite.Garmin, listed));
        // An empty listing covers no span, so nothing counts as deleted.
        Assert.Empty(DeletedOnline.FindCandidates([gone], OnlineSite.Garmin, []));
    }
}
