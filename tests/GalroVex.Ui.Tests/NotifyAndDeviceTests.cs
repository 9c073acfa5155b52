using System.Reactive.Linq;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Presenters;
using Avalonia.Headless;
using Avalonia.Headless.XUnit;
using Avalonia.Input;
using Avalonia.VisualTree;
using GalroVex.Data;
using GalroVex.Data.Tests;
using GalroVex.Model;
using GalroVex.Model.Bus;
using GalroVex.Model.Device;
using GalroVex.Ui.ViewModels;
using GalroVex.Ui.Views;

namespace GalroVex.Ui.Tests;

public class NotifyAndDeviceTests
{
    static Window Show(Control view)
    {
        var window = new Window { Width = 800, Height = 600, Content = view };
        window.Show();
        return window;
    }

    static void Click(Window window, Visual target)
    {
        // Presses 5,5 inside the target in window coordinates, so the hit test lands on the target
        // and the button's own click handling runs.
        var at = target.TranslatePoint(new Point(5, 5), window)!.Value;
        window.MouseDown(at, MouseButton.Left);
        window.MouseUp(at, MouseButton.Left);
    }

    /// <summary>The buttons a card shows, by their text.</summary>
    static List<Button> Buttons(Window window, int card) =>
        window.GetVisualDescendants().OfType<ContentPresenter>().Where(p => p.Content is NotifyViewModel.ButtonViewModel)
            .ElementAt(card).GetVisualDescendants().OfType<Button>().Where(b => b.IsVisible).ToList();

    [AvaloniaFact]
    public async Task Confirmation_cards_await_continue_or_cancel_and_notes_are_dismissed()
    {
        // The notifier and file list use separate folders; only the cards are under test.
        var notify = new NotifyViewModel(new FileService(TestApp.Folder()), new FileViewModel(new FileService(TestApp.Folder()), new TestApp.Storage()));
        var window = Show(new NotifyView { DataContext = notify });
        // Three cards in order: two confirmations, then a note at index 2.
        var continued = notify.Notifier.ConfirmAsync("In use", "a.fit is in use");
        var cancelled = notify.Notifier.ConfirmAsync("In use", "b.fit is in use");
        notify.Notifier.Show(new Error.SiteRefusal.SignedOut(OnlineSite.Garmin));
        window.UpdateLayout();

        Assert.Equal(["Continue", "Cancel"], Buttons(window, 0).Select(b => b.Content as string));
        Assert.Equal(["Dismiss"], Buttons(window, 2).Select(b => b.Content as string));
        Assert.Contains(window.GetVisualDescendants().OfType<TextBlock>(), t => t.Text == "Garmin signed GalroVex out. Sign in again in Settings.");
        // Each press removes its card, and UpdateLayout rebuilds the presenters, so index 0 is
        // always the next card: Continue on the first, Cancel on the second, Dismiss on the note.
        Click(window, Buttons(window, 0)[0]);
        window.UpdateLayout();
        Click(window, Buttons(window, 0)[1]);
        window.UpdateLayout();
        Click(window, Buttons(window, 0)[0]);

        // Each task stays pending until a button on its card is pressed.
        Assert.True(await continued);
        Assert.False(await cancelled);
        Assert.Empty(notify.Notifier.Buttons);
    }

    [AvaloniaFact]
    public async Task Selected_device_file_is_imported_and_a_failed_import_is_a_card()
    {
        var device = TestApp.Folder();
        // a.fit is readable; b.fit is three bytes that cannot be read, so importing it fails.
        File.WriteAllBytes(Path.Combine(device, "a.fit"), TestActivity.BuildFit().GetBytes());
        File.WriteAllBytes(Path.Combine(device, "b.fit"), [1, 2, 3]);
        var files = new FileService(TestApp.Folder());
        var fileList = new FileViewModel(files, new TestApp.Storage());
        var notify = new NotifyViewModel(files, fileList);
        var bus = new EventBus();
        // The adapter treats this folder as an attached device.
        var adapter = new FolderDeviceAdapter(bus, device);
        var import = new DeviceFileImportViewModel(fileList, notify.Notifier, bus, adapter, () => adapter.Devices);
        var window = Show(new DeviceFileImportView { DataContext = import });
        var importButton = window.GetVisualDescendants().OfType<Button>().First(b => b.Content as string == "Import Selected");

        await import.SearchForFiles.Execute();
        window.UpdateLayout();
        Assert.True(import.IsVisible);
        Assert.Equal(["a.fit", "b.fit"], import.Files.Select(f => f.Name));
        // Nothing is selected yet, so Import Selected is disabled.
        Assert.False(importButton.IsEnabled);
        // Selecting the first row through the list box enables the button.
        Click(window, window.GetVisualDescendants().OfType<ListBoxItem>().First());
        Assert.True(importButton.IsEnabled);
        await import.ImportFiles.Execute();

        Assert.Equal("a", Assert.Single(fileList.Files).Activity.Name);
        // A good import drops the file from the list and raises no card.
        Assert.Equal(["b.fit"], import.Files.Select(f => f.Name));
        Assert.Empty(notify.Notifier.Buttons);
        // Find more leaves out the file imported already.
        await import.SearchForFiles.Execute();
        Assert.Equal(["b.fit"], import.Files.Select(f => f.Name));

        import.SelectedFiles.Add(import.Files[0]);
        await import.ImportFiles.Execute();
        // The failed file adds nothing and leaves exactly one "Failed" card.
        Assert.Single(fileList.Files);
        Assert.Equal("Failed", Assert.Single(notify.Notifier.Buttons).Title);
    }

    [AvaloniaFact]
    public async Task Loading_a_damaged_file_saves_what_was_recovered_and_shows_a_card()
    {
        var bytes = TestActivity.BuildFit().GetBytes();
        var files = new FileService(TestApp.Folder());
        var fileList = new FileViewModel(files, new TestApp.Storage());
        var notify = new NotifyViewModel(files, fileList);
        // Half a FIT file imports, but reading it ends inside a message.
        await fileList.ImportAsync(new FileVersion("cut.fit", bytes[..(bytes.Length / 2)]));
        var file = Assert.Single(fileList.Files);
        var damaged = file.Activity.Version!;

        // Loading saves what was recovered as a new version, made by a Repair edit of the damaged
        // one, and shows a card about it.
        fileList.LoadOrUnload(file);
        await TestApp.Until(() => notify.Notifier.Buttons.Count > 0);

        var card = Assert.Single(notify.Notifier.Buttons);
        Assert.Equal("cut was recovered", card.Title);
        Assert.Contains("EndedInsideMessage", card.Content as string);
        Assert.Equal(new FileEdit(damaged.Id!, "Repair"), file.Activity.Version!.MadeBy);
        Assert.NotNull(file.FitFile);
    }

    [AvaloniaFact]
    public async Task A_device_attached_while_the_program_runs_opens_the_import_view_and_leaves_it_when_removed()
    {
        var plugged = TestApp.Folder();
        File.WriteAllBytes(Path.Combine(plugged, "a.fit"), TestActivity.BuildFit().GetBytes());
        // This path does not exist yet. Moving a filled folder there stands for plugging a device
        // in.
        var device = Path.Combine(TestApp.Folder(), "device");
        var fileList = new FileViewModel(new FileService(TestApp.Folder()), new TestApp.Storage());
        var bus = new EventBus();
        var adapter = new FolderDeviceAdapter(bus, device);
        var import = new DeviceFileImportViewModel(fileList, new Notifier(), bus, adapter, () => adapter.Devices);

        // The folder appears after the view model is built, so the adapter must notice it while
        // running.
        Directory.Move(plugged, device);
        await TestApp.Until(() => import.IsVisible && import.Files.Count == 1);
        // Removing the folder must empty the list.
        Directory.Delete(device, recursive: true);
        await TestApp.Until(() => import.Files.Count == 0);
    }
}
