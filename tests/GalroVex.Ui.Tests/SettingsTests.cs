using Avalonia.Controls;
using Avalonia.Headless.XUnit;
using Avalonia.LogicalTree;
using GalroVex.Data;
using GalroVex.Data.Tests;
using GalroVex.Model;
using GalroVex.Model.Web;
using GalroVex.Online;
using GalroVex.Ui.ViewModels;
using GalroVex.Ui.Views;

namespace GalroVex.Ui.Tests;

public class SettingsTests
{
    /// <summary>
    /// The same account name is used by MarkPaid, so signing in finds it paid.
    /// </summary>
    const string User = "rider@example.com";

    sealed record Setup(SettingsViewModel Settings, FileViewModel FileList, FileService Files, PaymentService Payments,
        GarminConnectClient Garmin, Notifier Notifier, string Path);

    /// <summary>Joined as MainWindowViewModel joins them, with Garmin Connect listing the given folder.</summary>
    static Setup Open(string? garminFolder = null, string? settingsPath = null)
    {
        var files = new FileService(TestApp.Folder());
        var fileList = new FileViewModel(files, new TestApp.Storage());
        var payments = new PaymentService();
        // The client lists activities from a folder, which is a fresh empty one when none is
        // given.
        var garmin = new GarminConnectClient(garminFolder ?? TestApp.Folder());
        // Passing an earlier Path opens a second setup over the same stored settings, as after a
        // restart.
        var path = settingsPath ?? Path.Combine(TestApp.Folder(), "settings.json");
        var notifier = new Notifier();
        // Shares the notifier, so remote delete messages show up in Notifier.Buttons.
        fileList.RemoteDelete = new FileRemoteDeleteViewModel(garmin, files, notifier);
        return new(new SettingsViewModel(files, fileList, notifier, new AccountService(), payments, garmin,
            new StravaClient(), new NullBrowser(), path), fileList, files, payments, garmin, notifier, path);
    }

    /// <summary>A Garmin Connect folder holding activity 1001.</summary>
    static string GarminFolder()
    {
        var folder = TestApp.Folder();
        // The file name is the activity id the client lists.
        File.WriteAllBytes(Path.Combine(folder, "1001.fit"), TestActivity.BuildFit().GetBytes());
        return folder;
    }

    static async Task SignIn(SettingsViewModel settings)
    {
        // Sign-in takes two steps: the username starts it, and the emailed code finishes it.
        settings.Session.Username = User;
        await settings.HandleLoginClicked();
        settings.Otp = "123456";
        await settings.HandleVerifyEmailClicked();
    }

    static async Task SignInToGarmin(SettingsViewModel settings, string ssoId = "guid")
    {
        // Both session values are set. An empty SSO id is refused.
        settings.GarminSsoId = ssoId;
        settings.GarminSessionId = "session";
        await settings.HandleGarminLoginClicked();
    }

    /// <summary>
    /// Matches a button by its text content or, where the content is a panel, by that panel's last
    /// TextBlock.
    /// </summary>
    static Button Button(Control view, string text) => view.GetLogicalDescendants().OfType<Button>()
        .First(b => (b.Content as string ?? (b.Content as Panel)?.Children.OfType<TextBlock>().Last().Text) == text);

    [AvaloniaFact]
    public async Task Account_signs_in_by_email_code_in_evaluation_without_sync_and_signs_out()
    {
        var s = Open();
        var view = new SettingsView { DataContext = s.Settings };
        new Window { Content = view }.Show();

        // With no username set, Sign In does nothing.
        Button(view, "Sign In").Command!.Execute(null);
        Assert.False(s.Settings.Session.IsAuthenticated);
        s.Settings.Session.Username = User;
        Button(view, "Sign In").Command!.Execute(null);
        await TestApp.Until(() => s.Settings.Session.IsWaitingForOtp);
        s.Settings.Otp = "123456";
        Button(view, "Verify").Command!.Execute(null);
        await TestApp.Until(() => s.Settings.Session.IsEmailVerified);

        // Unpaid: the evaluation state, and no sync.
        Assert.False(s.Settings.Session.IsActive);
        Assert.Contains(view.GetLogicalDescendants().OfType<TextBlock>(), t => t.Text == "Evaluation" && t.IsEffectivelyVisible);
        Assert.False(Button(view, "Sync Now").IsEffectivelyVisible);
        Assert.True(Button(view, "Sign Up").IsEffectivelyVisible);
        // Even with Garmin Connect signed in, an unpaid sync leaves LastSync unset.
        await SignInToGarmin(s.Settings);
        await s.Settings.HandleFullSyncClicked();
        Assert.Null(s.Settings.Session.LastSync);

        await s.Settings.HandleLogoutClicked();
        Assert.False(s.Settings.Session.IsAuthenticated || s.Settings.Session.IsEmailVerified);
        Assert.True(Button(view, "Sign In").IsEffectivelyVisible);
    }

    [AvaloniaFact]
    public async Task Garmin_signs_in_with_the_session_cookies_kept_across_starts_and_signs_out()
    {
        var s = Open();

        await SignInToGarmin(s.Settings, ssoId: "");
        Assert.False(s.Garmin.IsSignedIn);
        await SignInToGarmin(s.Settings);
        Assert.True(s.Garmin.IsSignedIn);
        // A second setup over the same settings file is signed in, so the cookies were stored.
        Assert.True(Open(settingsPath: s.Path).Garmin.IsSignedIn);

        await s.Settings.HandleGarminLogoutClicked();
        Assert.False(s.Garmin.IsSignedIn);
        // Signing out also clears what was stored.
        Assert.False(Open(settingsPath: s.Path).Garmin.IsSignedIn);
    }

    [AvaloniaFact]
    public async Task Paid_sync_brings_in_listed_activities_once_and_offers_those_gone_online()
    {
        var s = Open(GarminFolder());
        // Linked to 999, which the folder does not hold, so it is gone online.
        var gone = new Activity { Name = "gone", StartTime = TestActivity.Start.AddDays(1) };
        gone.Link(OnlineSite.Garmin, 999);
        await s.Files.CreateAsync(gone);
        s.Payments.MarkPaid(User);
        await SignIn(s.Settings);
        // A sync before signing in to Garmin Connect only raises the signed-out card.
        await s.Settings.HandleFullSyncClicked();
        Assert.Equal(new Error.SiteRefusal.SignedOut(OnlineSite.Garmin).UserMessage, Assert.Single(s.Notifier.Buttons).Message);
        await SignInToGarmin(s.Settings);

        // Synced twice: the second run must not add 1001 again, leaving two activities in all,
        // gone and 1001.
        await s.Settings.HandleFullSyncClicked();
        await s.Settings.HandleFullSyncClicked();

        var synced = Assert.Single(s.FileList.Files, f => f.Activity.FindLink(OnlineSite.Garmin)?.Id == 1001).Activity;
        Assert.Equal(TestActivity.Start, synced.StartTime);
        Assert.Equal(2, (await s.Files.GetAllActivityIdsAsync(null, null)).Count);
        Assert.NotNull(s.Settings.Session.LastSync);
        // Activities gone online are offered for deletion, not removed.
        Assert.True(s.FileList.FileDelete.IsVisible);
        Assert.Equal("gone", Assert.Single(s.FileList.FileDelete.Files).Activity.Name);
    }

    [AvaloniaFact]
    public async Task Remote_delete_asks_first_then_deletes_online_and_a_repeat_finds_it_gone()
    {
        var s = Open(GarminFolder());
        await SignInToGarmin(s.Settings);
        async Task<OpenFile> Linked(string name)
        {
            var act = new Activity { Name = name };
            act.Link(OnlineSite.Garmin, 1001);
            await s.Files.CreateAsync(act);
            return s.Files.GetFile(act);
        }
        var remote = s.FileList.RemoteDelete!;
        var ride = await Linked("ride");

        // Deleting a linked file asks about the online copy first. Cancelling there leaves it
        // online and moves on to the local delete prompt.
        s.FileList.HandleDeleteClicked(ride);
        Assert.True(remote.IsVisible && !s.FileList.FileDelete.IsVisible);
        remote.HandleCancelDeleteClicked();
        Assert.False(await s.Garmin.IsDeletedAsync(1001));
        Assert.True(s.FileList.FileDelete.IsVisible);
        s.FileList.FileDelete.HandleCancelDeleteClicked();

        s.FileList.HandleDeleteClicked(ride);
        // Confirming deletes online and drops the link from the stored activity, then still offers
        // the local delete.
        await remote.HandleConfirmDeleteClicked();
        Assert.True(await s.Garmin.IsDeletedAsync(1001));
        Assert.Equal("ride: deleted on Garmin Connect", s.Notifier.Buttons.Last().Message);
        Assert.Null((await s.Files.ReadAsync(ride.Activity.Id!)).FindLink(OnlineSite.Garmin));
        Assert.True(s.FileList.FileDelete.IsVisible);

        // A second activity linked to the same 1001 finds it already deleted.
        s.FileList.HandleDeleteClicked(await Linked("copy"));
        await remote.HandleConfirmDeleteClicked();
        Assert.Equal("copy: already deleted on Garmin Connect", s.Notifier.Buttons.Last().Message);
    }

    [AvaloniaFact]
    public async Task Remote_delete_after_a_restart_signs_in_with_the_saved_garmin_session()
    {
        var folder = TestApp.Folder();
        // The settings file sits in the data folder.
        Environment.SetEnvironmentVariable(FileService.FolderVariable, folder);
        // The variable is process-wide, so it is cleared in finally for the other tests.
        try
        {
            // Signs in through one main view model, then builds a new one over the same folder, as
            // a restart would.
            await SignInToGarmin(new MainWindowViewModel(new FileService(folder), new TestApp.Storage()).Settings);
            var act = new Activity { Name = "ride" };
            act.Link(OnlineSite.Garmin, 1001);
            await new FileService(folder).CreateAsync(act);

            var main = new MainWindowViewModel(new FileService(folder), new TestApp.Storage());
            new MainWindow { DataContext = main }.Show();
            main.FileList.HandleDeleteClicked(main.FileList.Files.Single());
            await main.RemoteDelete.HandleConfirmDeleteClicked();

            // An "already deleted" message rather than a signed-out card shows that the new view
            // model signed in from the saved session.
            Assert.Equal("ride: already deleted on Garmin Connect", main.Notify.Notifier.Buttons.Last().Message);
        }
        finally
        {
            Environment.SetEnvironmentVariable(FileService.FolderVariable, null);
        }
    }
}
