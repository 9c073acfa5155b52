/*
 * Shows the selected loaded activity's FIT messages as one DataGrid per message definition and
 * writes committed cell text back into the messages. Every grid is rebuilt whenever the selected
 * file, its FitFile or its Revision changes. The filter properties re-show columns or tabs on the
 * existing grids. Edits set IsDirty and park an Edit.Data on the file, and SaveChanges stores the
 * edited FitFile as a new version. Rejected cell text goes to the file list's Message.
 */
using Avalonia.Controls;
using Dynastream.Fit;
using GalroVex.Data;
using GalroVex.Model;
using GalroVex.Ui.Behaviors;
using ReactiveUI;
using ReactiveUI.SourceGenerators;

namespace GalroVex.Ui.ViewModels;

/// <summary>
/// The messages of the selected loaded activity, a grid per message type. Edited cells change the
/// messages; Save Changes stores them as the activity's new version.
/// </summary>
public partial class RecordViewModel : ViewModelBase, IRecordViewModel
{
    readonly IFileService _files;
    readonly FileViewModel _fileList;
    OpenFile? _file;
    /// <summary>
    /// Every grid of the current file, hidden tabs included. DataGrids is the filtered subset of
    /// it.
    /// </summary>
    List<DataGridWrapper> _grids = [];

    public RecordViewModel(IFileService files, FileViewModel fileList)
    {
        _files = files;
        _fileList = fileList;
        // Either field filter re-filters the columns of every grid, not just the shown tab.
        this.WhenAnyValue(x => x.HideUnusedFields, x => x.HideUnnamedFields).Subscribe(_ => ShowColumns());
        this.WhenAnyValue(x => x.HideUnnamedMessages).Subscribe(_ => ShowTabs());
        // Pushed to grids that already exist; grids built later get it in CreateGrid.
        this.WhenAnyValue(x => x.PrettifyFields)
            .Subscribe(prettify => _grids.ForEach(g => DataGridColumnsBehavior.SetPrettifyFields(g.DataGrid, prettify)));
        // Watching Revision as well rebuilds the grids after a change to the same file.
        fileList.WhenAnyValue(x => x.SelectedFile, x => x.SelectedFile!.FitFile, x => x.SelectedFile!.Revision, (file, _, _) => file)
            .Subscribe(Show);
    }

    [Reactive]
    public partial bool HideUnusedFields { get; set; }

    [Reactive]
    public partial bool HideUnnamedFields { get; set; }

    [Reactive]
    public partial bool HideUnnamedMessages { get; set; }

    [Reactive]
    public partial bool PrettifyFields { get; set; } = true;

    /// <summary>The shown tabs.</summary>
    [Reactive]
    public partial IReadOnlyList<DataGridWrapper> DataGrids { get; set; } = [];

    /// <summary>The shown tab.</summary>
    [Reactive]
    public partial int SelectedIndex { get; set; }

    public int SelectionCount { get; set; }

    /// <summary>Edits not yet saved.</summary>
    [Reactive]
    public partial bool IsDirty { get; set; }

    /// <summary>The edited messages become the activity's new version.</summary>
    public async Task SaveChanges()
    {
        if (_file?.FitFile is not { } fit)
        {
            return;
        }

        // A successful save marks the file changed and clears IsDirty; a throwing save leaves both
        // as they were.
        await _files.SaveVersionAsync(_file, fit, UndoableAction.DataEdits);
        _file.MarkChanged();
        IsDirty = false;
    }

    void Show(OpenFile? file)
    {
        _file = file;
        // A tab is named after its first message. Unknown messages are named by the definition
        // key, so key 5 becomes "Message 5".
        _grids = file?.FitFile?.MessagesByDefinition
            .Select(p => CreateGrid(p.Value[0].Name == "unknown" ? $"Message {p.Key}" : p.Value[0].Name, p.Value))
            .ToList() ?? [];
        // The tab position is kept across the rebuild, so the same index stays selected after
        // DataGrids is replaced.
        var tab = SelectedIndex;
        ShowTabs();
        SelectedIndex = tab;
        // Dirty state comes from the edit parked on the file, so returning to an edited, unsaved
        // file shows it as dirty.
        IsDirty = file?.UnsavedEdit is Edit.Data;
    }

    DataGridWrapper CreateGrid(string name, IReadOnlyList<Mesg> mesgs)
    {
        var grid = new DataGrid { ItemsSource = mesgs.Select(m => new MessageWrapper(m)).ToList() };
        ContextMenuSelectorBehavior.SetMessageName(grid, name);
        DataGridColumnsBehavior.SetPrettifyFields(grid, PrettifyFields);
        DataGridColumnsBehavior.SetOnUnsavedChanges(grid, SetDirty);
        DataGridColumnsBehavior.SetOnCellEditEnding(grid, HandleCellEditEnding);
        // Fields of all messages in the definition are grouped by field number, one column per
        // number, named after the group's first field.
        DataGridColumnsBehavior.SetFieldColumnDefinitions(grid, Filter(mesgs.SelectMany(m => m.Fields).GroupBy(f => f.Num).Select(g =>
            new FieldColumnDefinition
            {
                Name = MessageWrapper.FieldName(g.First()),
                IsUsed = g.Any(f => f.RawValues.Any(v => !v.Equals(Fit.BaseType[f.Type & (byte)Fit.BaseTypeField.Mask].invalidValue))),
                NamedValues = MessageWrapper.TypeInfo(g.First()) is { IsEnum: true } info ? [.. info.ValueNames.Values] : [],
            })));
        return new DataGridWrapper(name, grid);
    }

    /// <summary>Each column shown or hidden as the filters say.</summary>
    List<FieldColumnDefinition> Filter(IEnumerable<FieldColumnDefinition> columns)
    {
        // The columns come from a lazy Select that makes new definitions on each pass. ToList
        // fixes one set, so the IsVisible flags set below are the ones returned.
        var filtered = columns.ToList();
        foreach (var column in filtered)
        {
            // With HideUnusedFields on, an unused column is hidden whatever HideUnnamedFields
            // says.
            column.IsVisible = (!HideUnusedFields || column.IsUsed) && (!HideUnnamedFields || column.IsNamed);
        }
        return filtered;
    }

    /// <summary>A new list of columns rebuilds the grid's columns.</summary>
    void ShowColumns() =>
        _grids.ForEach(g => DataGridColumnsBehavior.SetFieldColumnDefinitions(g.DataGrid, Filter(DataGridColumnsBehavior.GetFieldColumnDefinitions(g.DataGrid)!)));

    /// <summary>
    /// With HideUnnamedMessages on, a tab is hidden when its name begins with "Message ".
    /// </summary>
    void ShowTabs() => DataGrids = _grids.Where(g => !HideUnnamedMessages || !g.Name.StartsWith("Message ")).ToList();

    /// <summary>The edit is parked on the open file until it is saved.</summary>
    void SetDirty(bool dirty)
    {
        _file?.TryEdit(new Edit.Data());
        IsDirty = dirty;
    }

    /// <summary>A text cell's committed text goes into its field; text that does not fit is refused with a message.</summary>
    void HandleCellEditEnding(object? sender, DataGridCellEditEndingEventArgs e)
    {
        // Only commits from text-box editors on message rows are handled; other editors are left
        // to the grid.
        if (e.EditAction != DataGridEditAction.Commit || e.EditingElement is not TextBox box || e.Row.DataContext is not MessageWrapper wrapper)
        {
            return;
        }

        // The header is the field name the wrapper looks fields up by.
        var name = (string)e.Column.Header!;
        var text = box.Text ?? "";
        // Committing unchanged text does nothing, so opening and leaving a cell never marks the
        // file dirty. It is compared with the text the cell showed, in the current culture and
        // with the same prettify setting.
        if (text == (MessageWrapper.GetText(wrapper.Mesg, name, PrettifyFields, System.Globalization.CultureInfo.CurrentCulture) ?? ""))
        {
            return;
        }
        if (wrapper.SetFieldValue(name, text, PrettifyFields))
        {
            _fileList.Message = null;
            SetDirty(true);
        }
        else
        {
            _fileList.Message = $"\"{text}\" does not fit {name}";
            // Cancelling the edit keeps the field's old value, and the message shows as a card.
            e.Cancel = true;
        }
    }
}
