using Avalonia;
using Avalonia.Headless;
using GalroVex.Data;
using GalroVex.Model;
using GalroVex.Model.Storage;
using GalroVex.Ui.ViewModels;
using ReactiveUI.Avalonia;

[assembly: AvaloniaTestApplication(typeof(GalroVex.Ui.Tests.TestApp))]

namespace GalroVex.Ui.Tests;

public static class TestApp
{
    public static AppBuilder BuildAvaloniaApp() =>
        AppBuilder.Configure<App>().UseHeadless(new AvaloniaHeadlessPlatformOptions()).UseReactiveUI(_ => { });

    /// <summary>A GPX ride of ten points, a second and about eight metres apart.</summary>
    public static byte[] Gpx()
    {
        var points = string.Concat(Enumerable.Range(0, 10).Select(i =>
            $"<trkpt lat=\"47.{i:D4}\" lon=\"8.0\"><ele>400</ele><time>2024-05-01T08:00:{i:D2}Z</time></trkpt>"));
        return System.Text.Encoding.UTF8.GetBytes(
            "<?xml version=\"1.0\"?><gpx version=\"1.1\" creator=\"test\" xmlns=\"http://www.topografix.com/GPX/1/1\">" +
            $"<trk><name>ride</name><trkseg>{points}</trkseg></trk></gpx>");
    }

    /// <summary>A new empty folder for a FileService.</summary>
    public static string Folder() => Directory.CreateTempSubdirectory("galrovex-ui-tests").FullName;

    /// <summary>
    /// Stores an activity of the given FIT bytes in a new folder, makes the file list over it (a
    /// FileViewModel unless given), selects the activity and loads it; beforeLoad runs once it is
    /// selected.
    /// </summary>
    public static async Task<(FileService Files, FileViewModel FileList, OpenFile File)> Loaded(string name, byte[] fit,
        Func<FileService, FileViewModel>? fileList = null, Action? beforeLoad = null)
    {
        var files = new FileService(Folder());
        await files.CreateAsync(new Activity { Name = name, Version = new FileVersion(name + ".fit", fit) });
        var list = fileList?.Invoke(files) ?? new FileViewModel(files, new Storage());
        var file = list.SelectedFile = list.Files.Single();
        beforeLoad?.Invoke();
        list.LoadOrUnload(file);
        await Until(() => file.FitFile is not null);
        return (files, list, file);
    }

    /// <summary>Opens the given file, and saves in the given format, keeping the bytes.</summary>
    public class Storage(FileVersion? open = null, FileFormat? saveAs = null) : IStorageAdapter
    {
        public byte[]? Saved { get; private set; }

        public Task<FileVersion?> OpenFileAsync() => Task.FromResult(open);

        public async Task<bool> SaveAsync(string name, IReadOnlyList<FileFormat> formats, FileFormat preferred, Func<FileFormat, Task<byte[]>> getBytes)
        {
            Saved = await getBytes(saveAs ?? preferred);
            return true;
        }

        public Task<TextFile?> OpenTextAsync(TextFileType type) => throw new NotSupportedException();

        public Task<string?> SaveTextAsync(TextFile file, TextFileType type) => throw new NotSupportedException();
    }

    /// <summary>Waits for work the view models start without returning a task.</summary>
    public static async Task Until(Func<bool> done)
    {
        for (var i = 0; i < 500 && !done(); i++)
        {
            await Task.Delay(10);
        }
        Assert.True(done());
    }
}
