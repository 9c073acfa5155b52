using Avalonia.Headless.XUnit;
using GalroVex.Data;
using GalroVex.Model;
using GalroVex.Ui.ViewModels;

namespace GalroVex.Ui.Tests;

/// <summary>The automation screen runs its script in the automation program (003) over the selected loaded activity.</summary>
public class AutomationTests
{
    /// <summary>The main window's automation screen with a stored ride selected and loaded.</summary>
    static async Task<(AutomationViewModel Automation, OpenFile File)> Loaded()
    {
        // The GPX test route converted to FIT becomes the stored ride.
        var (fit, _) = await ActivityReader.ConvertToFitAsync(TestApp.Gpx());
        MainWindowViewModel main = null!;
        // Before the file has loaded, Run must not be available.
        var (_, _, file) = await TestApp.Loaded("ride", fit, files => (main = new MainWindowViewModel(files, new TestApp.Storage())).FileList,
            () => Assert.False(main.Automation.CanRun));
        await TestApp.Until(() => main.Automation.CanRun);
        return (main.Automation, file);
    }

    [AvaloniaTheory]
    [InlineData("new ShiftTimeEdit(fit, TimeSpan.FromMinutes(5)).Apply();\nConsole.WriteLine(\"shifted\");", "shifted", true)]
    [InlineData("Log(\"fine\");\nint speed = \"fast\";", "Line 2:", false)]
    public async Task Run_saves_a_changed_activity_as_a_new_version_and_shows_the_output(string code, string output, bool saved)
    {
        var (automation, file) = await Loaded();
        var first = file.Activity.Version!;
        var start = file.FitFile!.Records[0].GetTimestamp().GetDateTime();
        automation.Code = code;

        await automation.HandleRunClicked();

        Assert.Contains(output, automation.Output);
        Assert.True(automation.CanRun);
        Assert.Equal(saved, file.Activity.Version != first);
        Assert.Equal(saved ? new FileEdit(first.Id!, "Automation") : first.MadeBy, file.Activity.Version!.MadeBy);
        // The script's 5-minute shift moves the first record only when it is saved.
        Assert.Equal(start.AddMinutes(saved ? 5 : 0), file.FitFile!.Records[0].GetTimestamp().GetDateTime());
        // The list shows the saved version's start; the stored ride was given none.
        Assert.Equal(saved ? start.AddMinutes(5) : default, file.Activity.StartTime);
    }

    [AvaloniaFact]
    public async Task Stop_ends_the_running_script()
    {
        var (automation, file) = await Loaded();
        var first = file.Activity.Version;
        automation.Code = "while (true) { }";

        var run = automation.HandleRunClicked();
        await TestApp.Until(() => automation.IsRunning);
        // Lets the loop run for a while before Stop is pressed.
        await Task.Delay(1000);
        automation.HandleStopClicked();
        // The 30-second bound makes a Stop that never ends the run fail the test instead of
        // hanging it.
        Assert.Same(run, await Task.WhenAny(run, Task.Delay(30000)));

        Assert.Contains("cancelled", automation.Output);
        Assert.False(automation.IsRunning);
        // A cancelled script saves no version.
        Assert.Same(first, file.Activity.Version);
    }
}
