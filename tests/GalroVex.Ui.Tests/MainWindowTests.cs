using System.IO.Compression;
using System.Reflection;
using System.Text;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Headless;
using Avalonia.Headless.XUnit;
using Avalonia.Input;
using Avalonia.Input.Raw;
using Avalonia.Platform.Storage;
using Avalonia.VisualTree;
using GalroVex.Data;
using GalroVex.Model;
using GalroVex.Ui.Storage;
using GalroVex.Ui.ViewModels;
using GalroVex.Ui.Views;

namespace GalroVex.Ui.Tests;

public class MainWindowTests
{
    /// <summary>
    /// The window is shown so its templates and layout are applied before the tests search its
    /// visual tree and menu bar.
    /// </summary>
    static (MainWindow Window, FileViewModel FileList) Open(string folder, TestApp.Storage storage)
    {
        var window = new MainWindow { Width = 800, Height = 600 };
        window.DataContext = new MainWindowViewModel(new FileService(folder), storage);
        window.Show();
        return (window, ((MainWindowViewModel)window.DataContext).FileList);
    }

    /// <summary>The File or Edit menu item whose header starts so.</summary>
    static NativeMenuItem Item(Window window, string header) =>
        NativeMenu.GetMenu(window)!.Items.OfType<NativeMenuItem>()
            .SelectMany(m => m.Menu!.Items.OfType<NativeMenuItem>())
            .First(i => i.Header!.StartsWith(header));

    /// <summary>
    /// Runs the item only if it is visible and enabled, so a hidden item fails the test here
    /// instead of running anyway.
    /// </summary>
    static void Click(Window window, string header)
    {
        var item = Item(window, header);
        Assert.True(item.IsVisible && item.IsEnabled);
        item.Command!.Execute(item.CommandParameter);
    }

    [AvaloniaFact]
    public async Task Opens_with_the_stored_activities_and_its_menus()
    {
        var folder = TestApp.Folder();
        // Stored before the window opens, so the list can only get this activity by reading the
        // folder on start.
        await new FileService(folder).CreateAsync(new Activity { Name = "Morning ride", Version = new FileVersion("ride.gpx", TestApp.Gpx()) });

        var (window, _) = Open(folder, new TestApp.Storage());

        Assert.Equal("GalroVex", window.Title);
        var texts = window.GetVisualDescendants().OfType<TextBlock>().Select(t => t.Text).ToList();
        Assert.Contains("Morning ride", texts);
        // The NativeMenuBar shows the window's menus where the system has no menu bar.
        Assert.Contains(window.GetVisualDescendants().OfType<MenuItem>(), m => m.Header as string == "_File");
    }

    [AvaloniaFact]
    public async Task Dropped_file_is_imported_as_fit_while_the_drag_view_shows()
    {
        // The dropped file sits in a different folder from the data folder, so anything listed
        // must come from the import.
        var path = Path.Combine(TestApp.Folder(), "ride.gpx");
        File.WriteAllBytes(path, TestApp.Gpx());
        var (window, fileList) = Open(TestApp.Folder(), new TestApp.Storage());
        var data = new DataTransfer();
        // The drop carries a storage file, as the platform does for a file dragged in from
        // outside.
        data.Add(DataTransferItem.CreateFile((await window.StorageProvider.TryGetFileFromPathAsync(new Uri(path)))!));
        var dragView = window.GetVisualDescendants().OfType<DragView>().Single();

        // Entering alone shows the overlay. The drop must hide it again, which is asserted after
        // the import.
        window.DragDrop(new Point(100, 100), RawDragEventType.DragEnter, data, DragDropEffects.Copy, RawInputModifiers.None);
        Assert.True(dragView.IsVisible);
        window.DragDrop(new Point(100, 100), RawDragEventType.Drop, data, DragDropEffects.Copy, RawInputModifiers.None);
        // The import runs asynchronously, so the test waits for the list rather than asserting at
        // once.
        await TestApp.Until(() => fileList.Files.Count == 1);

        Assert.False(dragView.IsVisible);
        var act = fileList.Files[0].Activity;
        // The name is the file name without its extension, and the GPX is stored converted to FIT.
        Assert.Equal("ride", act.Name);
        Assert.Equal(FileFormat.Fit, FileFormat.Detect(act.Version!.Bytes));
    }

    [AvaloniaFact]
    public async Task Imported_gz_loads_unloads_exports_and_deletes_through_the_menus()
    {
        var folder = TestApp.Folder();
        using var gz = new MemoryStream();
        // The gzip stream must be disposed before ToArray so its last block and footer are flushed
        // into the buffer. Reading inside this block would give a cut archive.
        using (var zip = new GZipStream(gz, CompressionMode.Compress))
        {
            zip.Write(TestApp.Gpx());
        }
        // The picker hands back this file on open and this type on save.
        var storage = new TestApp.Storage(new FileVersion("ride.gpx.gz", gz.ToArray()), FileFormat.Tcx);
        var (window, fileList) = Open(folder, storage);

        Click(window, "Import");
        await TestApp.Until(() => fileList.Files.Count == 1);
        var file = fileList.Files[0];
        // Both extensions are dropped: "ride.gpx.gz" gives "ride".
        Assert.Equal("ride", file.Activity.Name);

        Click(window, "Load ride");
        await TestApp.Until(() => file.FitFile is not null);
        // Once loaded, Load is hidden and Unload takes its place.
        Assert.False(Item(window, "Load").IsVisible);
        Click(window, "Unload ride");
        // Unloading is immediate, so no wait is needed.
        Assert.Null(file.FitFile);

        Click(window, "Export");
        await TestApp.Until(() => storage.Saved is not null);
        Assert.Equal(FileFormat.Tcx, FileFormat.Detect(storage.Saved!));

        // Delete only opens the confirmation. Nothing is removed until the confirm handler runs.
        Click(window, "Delete");
        Assert.True(fileList.FileDelete.IsVisible);
        await fileList.FileDelete.HandleConfirmDeleteClicked();
        Assert.Empty(fileList.Files);
        // Checks the folder itself, not just the list.
        Assert.True(await new FileService(folder).IsEmptyAsync());
    }

    [AvaloniaTheory]
    [InlineData("", "The file is empty")]
    [InlineData("hello", "not a FIT, TCX or GPX file")]
    public async Task Unreadable_import_gives_a_message(string text, string message)
    {
        var storage = new TestApp.Storage(new FileVersion("bad.fit", Encoding.UTF8.GetBytes(text)));
        var (window, fileList) = Open(TestApp.Folder(), storage);

        // Called directly, with the picker returning bad.fit. An empty file and text in no known
        // format give different messages.
        await fileList.HandleImportClicked();

        Assert.Empty(fileList.Files);
        Assert.Contains(message, fileList.Message);
        // The message must also be shown in the window, not only set on the view model.
        Assert.Contains(window.GetVisualDescendants().OfType<TextBlock>(), t => t.Text == fileList.Message && t.IsEffectivelyVisible);
    }

    /// <summary>
    /// A save picker as the platforms' are: the user types the name without an extension, the
    /// default extension is added where one is set, and the user chooses the type.
    /// </summary>
    public class SavePicker : DispatchProxy
    {
        /// <summary>
        /// Typed is the full path without extension, Chosen is the name of the type to select, and
        /// Saved records the path produced.
        /// </summary>
        public string Typed = "", Chosen = "", Saved = "";
        public IStorageProvider Files = null!;

        /// <summary>
        /// Every call on the proxy lands here and is handled as a save picker. args[0] must be
        /// FilePickerSaveOptions, so any other provider call fails the cast.
        /// </summary>
        protected override object? Invoke(MethodInfo? method, object?[]? args)
        {
            var options = (FilePickerSaveOptions)args![0]!;
            // For example, Typed ".../ride" with a default extension "tcx" gives ".../ride.tcx".
            // With none set, the path keeps no extension.
            Saved = Typed + (options.DefaultExtension is { } extension ? "." + extension : "");
            // Created empty first so the real provider can find it by path.
            File.WriteAllBytes(Saved, []);
            return Pick();

            // Single throws unless exactly one offered type has the chosen name.
            async Task<SaveFilePickerResult> Pick() => new()
            {
                File = await Files.TryGetFileFromPathAsync(new Uri(Saved)),
                SelectedFileType = options.FileTypeChoices!.Single(t => t.Name == Chosen),
            };
        }
    }

    [AvaloniaFact]
    public async Task Export_writes_the_chosen_type_when_the_name_has_no_extension()
    {
        var folder = TestApp.Folder();
        // Stored as FIT, so exporting as TCX has to convert.
        var (fit, _) = await ActivityReader.ConvertToFitAsync(TestApp.Gpx());
        await new FileService(folder).CreateAsync(new Activity { Name = "ride", Version = new FileVersion("ride.fit", fit) });
        // The proxy is typed as the interface; the cast reaches its fields.
        var picker = DispatchProxy.Create<IStorageProvider, SavePicker>() as SavePicker;
        picker!.Typed = Path.Combine(TestApp.Folder(), "ride");
        picker.Chosen = FileFormat.Tcx.Name;
        // A plain window's provider has no pickers but can still open a path.
        picker.Files = new Window().StorageProvider;
        // The headless platform has no pickers: the window is given this one.
        var window = new MainWindow();
        // Sets TopLevel's private backing field so StorageProvider returns the proxy. If the field
        // is renamed, the ! makes this throw here.
        typeof(TopLevel).GetField("_storageProvider", BindingFlags.NonPublic | BindingFlags.Instance)!.SetValue(window, picker);
        var main = new MainWindowViewModel(new FileService(folder), new AvaloniaStorageAdapter(window));

        await main.FileList.HandleExportClicked(main.FileList.Files.Single());

        // Detected from the content, not the name, since Saved may have no extension.
        Assert.Equal(FileFormat.Tcx, FileFormat.Detect(File.ReadAllBytes(picker.Saved)));
    }
}
