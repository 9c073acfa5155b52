using Avalonia;
using Avalonia.Controls;
using Avalonia.Headless;
using Avalonia.Headless.XUnit;
using Avalonia.Input;
using Avalonia.Threading;
using Avalonia.VisualTree;
using GalroVex.Data;
using GalroVex.Data.Fit.Edits;
using GalroVex.Data.Tests;
using GalroVex.Ui.Controls;
using GalroVex.Ui.ViewModels;
using GalroVex.Ui.Views;

namespace GalroVex.Ui.Tests;

public class LapViewTests
{
    /// <summary>
    /// A stored run of 20 records a second and 3 m apart, split into laps at record 10, selected and
    /// loaded, with the lap view on it.
    /// </summary>
    static async Task<(OpenFile File, LapListViewModel Laps, Window Window)> Open()
    {
        var fit = TestActivity.BuildFit(records: 20);
        // Records are 3 m apart, so the split at record 10 lies at 30 m and the last record at 57
        // m.
        fit = new SplitLapEdit(fit, fit.Records[10]).Apply();
        var (files, fileList, file) = await TestApp.Loaded("run", fit.GetBytes());
        var laps = new LapListViewModel(files, fileList);
        var window = new Window { Width = 800, Height = 600, Content = new LapView { DataContext = laps } };
        window.Show();
        return (file, laps, window);
    }

    /// <summary>Clicks the lap's block in the speeds (row 0) or distances (row 1) list, types the text and presses Enter.</summary>
    static TextBox Edit(Window window, int row, int lap, string text)
    {
        // The row picks the ListBox (speeds or distances), the lap picks the block within it.
        var block = window.GetVisualDescendants().OfType<ListBox>().ElementAt(row)
            .GetVisualDescendants().OfType<EditableTextBlock>().ElementAt(lap);
        // A click just inside the block opens its editor for typing.
        var at = block.TranslatePoint(new Point(5, 5), window)!.Value;
        window.MouseDown(at, MouseButton.Left);
        window.MouseUp(at, MouseButton.Left);
        window.KeyTextInput(text);
        window.KeyPress(Key.Enter, RawInputModifiers.None, PhysicalKey.Enter, null);
        return block.GetVisualDescendants().OfType<TextBox>().Single();
    }

    [AvaloniaFact]
    public async Task Edited_lap_speed_is_saved_as_a_version_the_view_shows()
    {
        var (file, laps, window) = await Open();

        Edit(window, 0, 0, "4 m/s");
        await laps.HandleSetLapSpeedsClicked();
        // Runs queued UI jobs so the view shows the new speed before it is checked.
        Dispatcher.UIThread.RunJobs();

        Assert.Equal("Lap speeds", file.Activity.Version!.MadeBy!.Change);
        // Lap 0's ten seconds at 4 m/s; lap 1 keeps its 3 m/s.
        Assert.Equal([40, 27], laps.Laps.Select(l => Math.Round(l.Distance.Meters())));
        Assert.Equal(4, (float)file.FitFile!.Records[9].GetEnhancedSpeed()!);
        Assert.Contains(window.GetVisualDescendants().OfType<TextBlock>(), t => t.Text == "4m/s" && t.IsEffectivelyVisible);
    }

    [AvaloniaFact]
    public async Task Edited_lap_distance_is_saved_as_a_version()
    {
        var (file, laps, window) = await Open();

        Edit(window, 1, 0, "45 m");
        await laps.HandleSetLapDistancesClicked();

        Assert.Equal("Lap distances", file.Activity.Version!.MadeBy!.Change);
        // The boundary moves from record 10 (30 m) to record 15; the run still ends at 57 m.
        Assert.Equal([45, 12], laps.Laps.Select(l => Math.Round(l.Distance.Meters())));
    }

    [AvaloniaTheory]
    [InlineData(0, "fast", "'fast' is not a number")]
    [InlineData(0, "5 km", "Cannot convert Kilometer")]
    [InlineData(1, "far", "'far' is not a number")]
    public async Task Unparsable_entry_is_refused_with_a_message(int row, string text, string message)
    {
        var (file, laps, window) = await Open();
        var (speed, distance, version) = (laps.Laps[0].Speed, laps.Laps[0].Distance, file.Activity.Version);

        var box = Edit(window, row, 0, text);
        // Both handlers run, so whichever row was edited, its refusal is checked the same way.
        await laps.HandleSetLapSpeedsClicked();
        await laps.HandleSetLapDistancesClicked();

        // The editor stays open with the error shown, and nothing changes.
        Assert.True(box.IsVisible);
        Assert.Contains(message, Assert.IsType<string>(Assert.Single(DataValidationErrors.GetErrors(box)!)));
        Assert.Same(speed, laps.Laps[0].Speed);
        Assert.Same(distance, laps.Laps[0].Distance);
        Assert.Same(version, file.Activity.Version);
    }
}
