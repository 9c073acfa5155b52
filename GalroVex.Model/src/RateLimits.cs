namespace GalroVex.Model;

using System.Net.Http.Headers;

/// <summary>Finds in a response that a site chose to limit us.</summary>
public static class RateLimits
{
    /// <summary>A refusal when the site answered 429, with the wait from its Retry-After header.</summary>
    public static Error.SiteRefusal.RateLimited? Check(HttpResponseMessage res, OnlineSite site)
    {
        if (res.StatusCode != System.Net.HttpStatusCode.TooManyRequests)
        {
            return null;
        }

        // Retry-After comes either as seconds or as a date; a date in the past gives a negative
        // wait, and a missing header gives null.
        return new(site, res.Headers.RetryAfter is { Delta: TimeSpan inSeconds }
            ? inSeconds
            : res.Headers.RetryAfter is { Date: DateTimeOffset at }
                ? at - DateTimeOffset.UtcNow
                : null);
    }

}
