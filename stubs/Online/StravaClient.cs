// Stands in for Strava's web sign-in (user name and password, answered with a session cookie),
// which is not part of this program. It signs in with what it is given and sets its progress to
// 100 once signed in; the cookie is kept in memory.
using System.Net;
using System.Security.Cryptography;
using System.Text;
using GalroVex.Model.Strava;
using ReactiveUI;
using ReactiveUI.SourceGenerators;

namespace GalroVex.Online;

public partial class StravaClient : ReactiveObject
{
    const string SessionCookie = "_strava4_session";

    public CookieContainer Cookies
    {
        get;
        set
        {
            this.RaiseAndSetIfChanged(ref field, value);
            this.RaisePropertyChanged(nameof(IsSignedIn));
        }
    } = new();

    public bool IsSignedIn => Cookies.Count > 0;

    /// <summary>How far the sign-in has got, 0 to 100.</summary>
    [Reactive]
    public partial double LoginProgress { get; set; }

    public Task<bool> LoginAsync(StravaConfig config)
    {
        var token = Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(config.Username + "\n" + config.Password)));
        var cookies = new CookieContainer();
        cookies.Add(new System.Net.Cookie(SessionCookie, token, "/", ".strava.com"));
        Cookies = cookies;
        LoginProgress = 100;
        return Task.FromResult(true);
    }

    public void Logout()
    {
        Cookies = new();
        LoginProgress = 0;
    }
}
