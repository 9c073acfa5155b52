namespace GalroVex.Model;

/// <summary>
/// A Garmin Connect session worth keeping: the session's
/// <c>GARMIN-SSO-CUST-GUID</c> user id plus the cookie snapshot that authenticates it.
///
/// It is a plain data carrier without any authentication logic.
/// </summary>
public sealed record SavedGarminSession(string SsoId, Dictionary<string, Cookie> Cookies)
{
    /// <summary>
    /// The cookie that identifies the logged-in Garmin Connect user (a GUID, despite the
    /// name).
    /// </summary>
    public const string SsoIdCookie = "GARMIN-SSO-CUST-GUID";

    /// <summary>
    /// Builds a saved session from a cookie snapshot, reading the user id off
    /// <see cref="SsoIdCookie"/>. Returns <c>null</c> when that cookie is absent, empty or null —
    /// the snapshot doesn't describe a session worth keeping.
    /// </summary>
    public static SavedGarminSession? From(Dictionary<string, Cookie>? cookies)
    {
        // Any missing link yields null: no snapshot, no cookie or no cookie value.
        var ssoId = cookies?.GetValueOrDefault(SsoIdCookie)?.Value;
        // An empty id is rejected like a missing one; the snapshot itself is kept as given, not
        // copied.
        return ssoId is { Length: > 0 }
            ? new SavedGarminSession(ssoId, cookies!)
            : null;
    }
}
