using System.Globalization;
using Avalonia.Controls;
using Avalonia.Headless.XUnit;
using Avalonia.Threading;
using Avalonia.VisualTree;
using Dynastream.Fit;
using GalroVex.Adapters.Fit.Extensions;
using GalroVex.Data;
using GalroVex.Data.Tests;
using GalroVex.Ui.ViewModels;
using GalroVex.Ui.Views;

namespace GalroVex.Ui.Tests;

public class RecordViewTests
{
    /// <summary>
    /// A stored run of ten records plus a message the profile does not know (a used and an unused
    /// field), selected and loaded, with the records view on it.
    /// </summary>
    static async Task<(OpenFile File, RecordViewModel Records, FileViewModel FileList, Window Window)> Open()
    {
        var fit = TestActivity.BuildFit(records: 10);
        // 0xFF00 is 65280, so the tab is "Message 65280" and its fields are "Field 0" and "Field
        // 1".
        var unknown = new Mesg("unknown", 0xFF00);
        // Field 0 holds a value and counts as used. Field 1 holds the invalid value, so
        // HideUnusedFields removes only Field 1.
        unknown.SetField(new Field(0, 0x02).WithValue((byte)7));
        unknown.SetField(new Field(1, 0x02).WithInvalidValue());
        fit.Add(unknown);
        var (files, fileList, file) = await TestApp.Loaded("run", fit.GetBytes());
        var records = new RecordViewModel(files, fileList);
        var window = new Window { Width = 1000, Height = 600, Content = new RecordView { DataContext = records } };
        window.Show();
        return (file, records, fileList, window);
    }

    static string[] Columns(RecordViewModel records, string tab) =>
        records.DataGrids.Single(g => g.Name == tab).DataGrid.Columns.Where(c => c.IsVisible).Select(c => (string)c.Header!).ToArray();

    /// <summary>Shows the tab and gives its grid.</summary>
    static DataGrid Show(RecordViewModel records, string tab)
    {
        // Changing the tab queues work on the UI thread; RunJobs runs it so the grid is ready.
        records.SelectedIndex = records.DataGrids.ToList().FindIndex(g => g.Name == tab);
        Dispatcher.UIThread.RunJobs();
        return records.DataGrids[records.SelectedIndex].DataGrid;
    }

    /// <summary>Types the text into the first record's cell of the column and commits it.</summary>
    static void Edit(RecordViewModel records, string column, string text)
    {
        var grid = Show(records, "Record");
        grid.SelectedIndex = 0;
        grid.CurrentColumn = grid.Columns.Single(c => (string)c.Header! == column);
        // Asserted so a refused edit fails here instead of leaving the old value unnoticed.
        Assert.True(grid.BeginEdit());
        // Only the cell being edited shows a TextBox.
        grid.GetVisualDescendants().OfType<TextBox>().Single().Text = text;
        grid.CommitEdit();
    }

    [AvaloniaFact]
    public async Task Tabs_and_columns_follow_the_messages_and_the_filters()
    {
        var (_, records, _, _) = await Open();

        Assert.Equal(["FileId", "Event", "Record", "Lap", "Session", "Activity", "Message 65280"], records.DataGrids.Select(g => g.Name));
        Assert.Equal(["Timestamp", "PositionLat", "PositionLong", "Distance", "EnhancedSpeed", "HeartRate"], Columns(records, "Record"));
        Assert.Equal(["Field 0", "Field 1"], Columns(records, "Message 65280"));
        // The filters stack: unused hides Field 1, unnamed then hides Field 0, and unnamed
        // messages drops the tab.
        records.HideUnusedFields = true;
        Assert.Equal(["Field 0"], Columns(records, "Message 65280"));
        records.HideUnnamedFields = true;
        Assert.Empty(Columns(records, "Message 65280"));
        records.HideUnnamedMessages = true;
        Assert.DoesNotContain("Message 65280", records.DataGrids.Select(g => g.Name));
    }

    [AvaloniaFact]
    public async Task Pretty_data_names_values_and_dates()
    {
        var (_, records, _, _) = await Open();
        var grid = Show(records, "Lap");
        // Looked up anew on each call, since switching prettify off replaces the columns.
        DataGridColumn Column(string name) => grid.Columns.Single(c => (string)c.Header! == name);
        Control? Cell(string column) => Column(column).GetCellContent(grid.ItemsSource.Cast<object>().Single());

        Assert.Equal("Running", Assert.IsType<ComboBox>(Cell("Sport")).SelectedValue);
        // Pretty dates are local time in the current culture; raw, they are the stored number.
        Assert.Equal(TestActivity.Start.ToLocalTime().ToString(CultureInfo.CurrentCulture), Assert.IsType<TextBlock>(Cell("StartTime")).Text);
        Assert.IsType<DataGridTemplateColumn>(Column("Sport"));
        records.PrettifyFields = false;
        // Lets the grid rebuild its columns before they are looked up again.
        Dispatcher.UIThread.RunJobs();
        Assert.IsType<DataGridTextColumn>(Column("Sport"));
        Assert.Equal("1", Assert.IsType<TextBlock>(Cell("Sport")).Text);
        Assert.Equal("1083484800", Assert.IsType<TextBlock>(Cell("StartTime")).Text);
    }

    [AvaloniaFact]
    public async Task Edited_cell_is_saved_as_a_new_version()
    {
        var (file, records, _, window) = await Open();

        Edit(records, "HeartRate", "150");
        Assert.True(records.IsDirty);
        Assert.True(window.GetVisualDescendants().OfType<Button>().Single(b => b.Content as string == "Save Changes").IsEffectivelyVisible);
        await records.SaveChanges();

        Assert.False(records.IsDirty);
        Assert.Equal("Data edits", file.Activity.Version!.MadeBy!.Change);
        // Read back from the saved version's bytes, so the edit must be in what was stored.
        var saved = (await ActivityReader.ReadAsync(file.Activity.Version.Bytes)).Match(r => r.Fit, f => throw new Exception(f.Message));
        Assert.Equal((byte)150, saved.Records[0].GetHeartRate());
    }

    [AvaloniaFact]
    public async Task Value_that_does_not_fit_is_refused_with_a_message()
    {
        var (file, records, fileList, _) = await Open();

        // 300 is outside a byte's 0 to 255 range, so the edit is refused.
        Edit(records, "HeartRate", "300");

        Assert.Equal("\"300\" does not fit HeartRate", fileList.Message);
        Assert.False(records.IsDirty);
        // The loaded file keeps its original value.
        Assert.Equal(TestActivity.HeartRate(0), file.FitFile!.Records[0].GetHeartRate());
    }
}
