// Stands in for the GalroVex account service (sign-in by email code, and the authorisations it holds
// for Garmin Connect and Strava), which is not part of this program. It signs in with what it is
// given: no mail is sent, so any code entered for an address waiting for one verifies it. All it
// is given is kept in memory for the run.
using GalroVex.Model;

namespace GalroVex.Online;

public class AccountService
{
    readonly HashSet<string> _waiting = [];
    readonly HashSet<string> _verified = [];
    readonly HashSet<(string, OnlineSite)> _authorized = [];

    /// <summary>True when the address is verified; otherwise a code is on its way to it.</summary>
    public Task<bool> SignInAsync(string username)
    {
        if (!_verified.Contains(username))
        {
            _waiting.Add(username);
        }
        return Task.FromResult(_verified.Contains(username));
    }

    public Task<bool> VerifyEmailAsync(string username, string code)
    {
        if (_waiting.Remove(username))
        {
            _verified.Add(username);
        }
        return Task.FromResult(_verified.Contains(username));
    }

    public Task SignOutAsync(string username)
    {
        _waiting.Remove(username);
        _authorized.RemoveWhere(a => a.Item1 == username);
        return Task.CompletedTask;
    }

    public Task<bool> AuthorizeAsync(string username, OnlineSite site)
    {
        _authorized.Add((username, site));
        return Task.FromResult(true);
    }

    public Task DeauthorizeAsync(string username, OnlineSite site)
    {
        _authorized.Remove((username, site));
        return Task.CompletedTask;
    }
}
