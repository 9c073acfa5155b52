using System.Net;

namespace GalroVex.Model.Tests;

public class ErrorTests
{
    public static TheoryData<Error.SiteRefusal, string> Refusals => new()
    {
        { new Error.SiteRefusal.RateLimited(OnlineSite.Strava, TimeSpan.FromSeconds(61)), "Strava asked GalroVex to slow down. Try again in 2 min." },
        { new Error.SiteRefusal.RateLimited(OnlineSite.Garmin, null), "Garmin asked GalroVex to slow down. Try again later." },
        { new Error.SiteRefusal.SignedOut(OnlineSite.Garmin), "Garmin signed GalroVex out. Sign in again in Settings." },
        { new Error.SiteRefusal.KeyRefused(OnlineSite.Garmin), "Garmin refused your key. It may have expired. Create a new key, then enter it in Settings." },
        { new Error.SiteRefusal.Unavailable(OnlineSite.Strava, HttpStatusCode.ServiceUnavailable), "Strava is having trouble (Strava error 503). Try again later." },
    };

    [Theory]
    [MemberData(nameof(Refusals))]
    public void Each_refusal_names_the_site_in_its_message(Error.SiteRefusal refusal, string message) =>
        Assert.Equal(message, refusal.UserMessage);
}
