/*
 * Holds the session state and acts on it. Session keeps the account flags; SettingsViewModel loads
 * AppSettings from a JSON file at the given path, puts the saved site cookies back, and writes the
 * whole settings file back after each change. Login and email verification end in
 * CheckPaymentAsync, which sets IsActive, and SyncAsync runs only when that is true. Sync pages
 * through Garmin Connect's list, downloads and stores the activities not yet linked here, offers
 * the linked ones the site no longer lists through the file list's delete dialog, and advances
 * LastSynced.
 */
using System.IO;
using System.Text.Json;
using GalroVex.Data;
using GalroVex.Model;
using GalroVex.Model.GarminConnect;
using GalroVex.Model.Strava;
using GalroVex.Model.Web;
using GalroVex.Online;
using ReactiveUI.SourceGenerators;

namespace GalroVex.Ui.ViewModels;

/// <summary>The account session: sign-in, email code, payment and the sites' authorisations.</summary>
public partial class Session : ViewModelBase
{
    [Reactive]
    public partial string? Username { get; set; }

    [Reactive]
    public partial bool IsAuthenticated { get; set; }

    [Reactive]
    public partial bool IsWaitingForOtp { get; set; }

    [Reactive]
    public partial bool IsEmailVerified { get; set; }

    /// <summary>Paid; false is the evaluation state.</summary>
    [Reactive]
    public partial bool IsActive { get; set; }

    [Reactive]
    public partial DateTime? LastSync { get; set; }

    [Reactive]
    public partial bool IsAuthorizedWithGarmin { get; set; }

    [Reactive]
    public partial bool IsAuthorizedWithStrava { get; set; }
}

/// <summary>
/// The account, sync, and the Garmin Connect and Strava sign-ins. The settings are kept in a JSON
/// file (AppSettings).
/// </summary>
public partial class SettingsViewModel : ViewModelBase
{
    // Placeholder addresses under galrovex.example: the real pages are not known.
    public const string TermsUrl = "https://galrovex.example/terms";
    public const string SignUpUrl = "https://galrovex.example/signup";
    public const string ManagePaymentsUrl = "https://galrovex.example/payments";
    public const string GarminExtensionUrl = "https://galrovex.example/garmin-extension";

    /// <summary>
    /// Name of the Garmin Connect session cookie. The SSO cookie's name comes from
    /// SavedGarminSession.
    /// </summary>
    const string GarminSessionIdCookie = "SESSIONID";
    /// <summary>
    /// A page shorter than this ends the listing.
    /// </summary>
    const int SyncPageSize = 100;

    readonly IFileService _files;
    readonly FileViewModel _fileList;
    readonly Notifier _notifier;
    readonly AccountService _account;
    readonly PaymentService _payments;
    readonly IBrowser _browser;
    readonly string _path;
    /// <summary>
    /// Loaded once in the constructor, changed in place, and written back whole by Save.
    /// </summary>
    readonly AppSettings _settings;

    public SettingsViewModel(IFileService files, FileViewModel fileList, Notifier notifier, AccountService account, PaymentService payments,
        IGarminConnectClient garmin, StravaClient strava, IBrowser browser, string path)
    {
        _files = files;
        _fileList = fileList;
        _notifier = notifier;
        _account = account;
        _payments = payments;
        _browser = browser;
        _path = path;
        // A missing file gives default settings. An existing file must hold valid JSON, or
        // JsonSerializer throws and construction fails.
        _settings = File.Exists(path) ? JsonSerializer.Deserialize<AppSettings>(File.ReadAllText(path))! : new AppSettings();
        GarminUser = garmin;
        StravaUser = strava;

        // The saved sessions sign in again.
        Session = new Session { LastSync = _settings.LastSynced?.ToLocalTime() };
        // Garmin cookies are restored only when a session was saved. Strava's cookies are assigned
        // from the settings on every start.
        if (_settings.GarminSession is { } garminSession)
        {
            garmin.Cookies = garminSession.Cookies;
        }
        strava.Cookies = _settings.StravaCookies.MapCookieContainer();
    }

    [Reactive]
    public partial Session Session { get; set; }

    [Reactive]
    public partial string? Otp { get; set; }

    public IGarminConnectClient GarminUser { get; }

    public StravaClient StravaUser { get; }

    [Reactive]
    public partial string? GarminSsoId { get; set; }

    [Reactive]
    public partial string? GarminSessionId { get; set; }

    [Reactive]
    public partial string? StravaUsername { get; set; }

    [Reactive]
    public partial string? StravaPassword { get; set; }

    public async Task HandleLoginClicked()
    {
        if (string.IsNullOrEmpty(Session.Username))
            return;

        // SignInAsync reports whether the email is verified. When it is not, the view waits for
        // the one-time code. Either way the user counts as authenticated.
        Session.IsEmailVerified = await _account.SignInAsync(Session.Username);
        Session.IsWaitingForOtp = !Session.IsEmailVerified;
        Session.IsAuthenticated = true;
        await CheckPaymentAsync();
    }

    public async Task HandleVerifyEmailClicked()
    {
        // An empty or rejected code changes nothing and keeps Otp, so it can be corrected.
        if (string.IsNullOrEmpty(Otp) || !await _account.VerifyEmailAsync(Session.Username!, Otp))
            return;

        Otp = null;
        Session.IsWaitingForOtp = false;
        Session.IsEmailVerified = true;
        await CheckPaymentAsync();
    }

    public async Task HandleLogoutClicked()
    {
        await _account.SignOutAsync(Session.Username!);
        // The fresh Session keeps only the username and the last sync time; every other flag is
        // reset to its default.
        Session = new Session { Username = Session.Username, LastSync = Session.LastSync };
    }

    public Task HandleSignUpClicked() => _browser.OpenAsync(SignUpUrl);

    public Task HandleManagePaymentsClicked() => _browser.OpenAsync(ManagePaymentsUrl);

    public Task HandleTermsClicked() => _browser.OpenAsync(TermsUrl);

    public Task HandleGarminLoginTellMeMoreClicked() => _browser.OpenAsync(GarminExtensionUrl);

    /// <summary>
    /// Before any sync, LastSynced is null, so this is the same as a full sync.
    /// </summary>
    public Task HandleSyncNowClicked() => SyncAsync(_settings.LastSynced);

    public Task HandleFullSyncClicked() => SyncAsync(null);

    /// <summary>
    /// The flag is whatever AuthorizeAsync returns.
    /// </summary>
    public async Task HandleGarminAuthorizeClicked() =>
        Session.IsAuthorizedWithGarmin = await _account.AuthorizeAsync(Session.Username!, OnlineSite.Garmin);

    public async Task HandleGarminDeauthorizeClicked()
    {
        await _account.DeauthorizeAsync(Session.Username!, OnlineSite.Garmin);
        Session.IsAuthorizedWithGarmin = false;
    }

    public async Task HandleStravaAuthorizeClicked() =>
        Session.IsAuthorizedWithStrava = await _account.AuthorizeAsync(Session.Username!, OnlineSite.Strava);

    public async Task HandleStravaDeauthorizeClicked()
    {
        await _account.DeauthorizeAsync(Session.Username!, OnlineSite.Strava);
        Session.IsAuthorizedWithStrava = false;
    }

    /// <summary>Signs in with the two cookies of a Garmin Connect session in the user's browser.</summary>
    public async Task HandleGarminLoginClicked()
    {
        if (string.IsNullOrEmpty(GarminSessionId))
            return;

        // Only the session id is required. An empty SSO id is sent as an empty value. The two
        // cookies are scoped to different hosts of the site.
        var cookies = new Dictionary<string, Cookie>
        {
            [SavedGarminSession.SsoIdCookie] = new() { Name = SavedGarminSession.SsoIdCookie, Value = GarminSsoId ?? "", Domain = ".garmin.com", Path = "/" },
            [GarminSessionIdCookie] = new() { Name = GarminSessionIdCookie, Value = GarminSessionId, Domain = "connect.garmin.com", Path = "/" },
        };
        if (SavedGarminSession.From(cookies) is not { } session)
            return;

        // The client takes the cookies before the check, but the settings are written only after
        // the site accepts them.
        GarminUser.Cookies = cookies;
        if (!await GarminUser.IsAuthenticatedAsync())
            return;

        _settings.GarminSession = session;
        _settings.GarminSessionId = GarminSessionId;
        Save();
    }

    public async Task HandleGarminLogoutClicked()
    {
        await GarminUser.LogoutAsync();
        _settings.GarminSession = null;
        _settings.GarminSessionId = null;
        Save();
    }

    public async Task HandleStravaLoginClicked()
    {
        if (string.IsNullOrEmpty(StravaUsername) || string.IsNullOrEmpty(StravaPassword))
            return;

        if (!await StravaUser.LoginAsync(new StravaConfig { Username = StravaUsername, Password = StravaPassword }))
            return;

        // The password is cleared from the view model. The settings get only the resulting
        // cookies, never the password.
        StravaPassword = null;
        _settings.StravaCookies = StravaUser.Cookies.MapModel();
        Save();
    }

    public void HandleStravaLogoutClicked()
    {
        StravaUser.Logout();
        _settings.StravaCookies = null;
        Save();
    }

    /// <summary>Paid accounts are active.</summary>
    async Task CheckPaymentAsync()
    {
        // An unverified account is inactive without asking the payment service.
        Session.IsActive = Session.IsEmailVerified && await _payments.IsPaidAsync(Session.Username!);
    }

    /// <summary>
    /// For paid accounts only: brings in the Garmin Connect activities listed since
    /// <paramref name="after"/> that are not here yet, and offers to delete the linked ones here
    /// that the site no longer lists.
    /// </summary>
    async Task SyncAsync(DateTime? after)
    {
        // Payment is checked again on every sync, so a lapsed account stops syncing.
        await CheckPaymentAsync();
        if (!Session.IsActive)
            return;

        // Fixed at the start. It is the upper bound of both the online and the local query, and it
        // becomes LastSynced, so the next Sync Now starts where this window ended.
        var before = DateTime.UtcNow;
        List<GarminActivity> listed = [];
        // With 250 listed, the pages at 0, 100 and 200 return 100, 100 and 50, and the short page
        // stops the loop. With exactly 200, a third, empty page is fetched to stop.
        for (var start = 0; ; start += SyncPageSize)
        {
            if (!(await GarminUser.LoadActivities(SyncPageSize, start, after, before)).TryGetValue(out var page, out var refusal))
            {
                // A refused page ends the sync before anything is stored, and LastSynced is not
                // advanced.
                _notifier.Show(refusal);
                return;
            }
            listed.AddRange(page);
            if (page.Count < SyncPageSize)
                break;
        }

        foreach (var online in listed)
        {
            // Activities already linked here are skipped, so repeated or overlapping syncs add no
            // duplicates.
            if (await _files.GetByLinkAsync(OnlineSite.Garmin, online.ActivityId) is not null)
                continue;
            // A failed download is reported and skipped, and the other activities still sync.
            if (!(await GarminUser.DownloadActivityFile(online.ActivityId, ActivityFileType.Fit)).TryGetValue(out var bytes, out var refusal))
            {
                _notifier.Show(refusal);
                continue;
            }

            var act = new Activity
            {
                Name = online.ActivityName,
                Origin = new ActivityOrigin.Download(OnlineSite.Garmin),
                StartTime = online.StartTimeGMT,
                Version = new FileVersion($"{online.ActivityId}{FileFormat.Fit.Extension}", bytes),
            };
            // The link is set before the activity is created, so the stored record carries it and
            // GetByLinkAsync finds it on the next sync.
            act.Link(OnlineSite.Garmin, online.ActivityId);
            await _files.CreateAsync(act);
            _files.Add(new OpenFile { Activity = act, ImportedAt = DateTime.Now });
        }

        List<Activity> local = [];
        foreach (var id in await _files.GetAllActivityIdsAsync(after, before))
        {
            local.Add(await _files.ReadAsync(id));
        }
        // Local activities in the same window are compared with the listed ids and start times.
        var gone = DeletedOnline.FindCandidates(local, OnlineSite.Garmin, listed.Select(a => (a.ActivityId, a.StartTimeGMT)).ToList());
        if (gone.Count > 0)
        {
            // The file list's delete dialog is reused: its files are replaced by the candidates,
            // and nothing is deleted until the user confirms.
            _fileList.FileDelete.Files.Clear();
            foreach (var act in gone)
            {
                _fileList.FileDelete.Files.Add(_files.GetFile(act));
            }
            _fileList.FileDelete.IsVisible = true;
        }

        // Stored in UTC and shown in local time.
        _settings.LastSynced = before;
        Session.LastSync = before.ToLocalTime();
        Save();
    }

    void Save()
    {
        Directory.CreateDirectory(Path.GetDirectoryName(_path)!);
        // The whole settings object is rewritten on every save.
        File.WriteAllText(_path, JsonSerializer.Serialize(_settings));
    }
}
