/*
 * Implements the storage adapter over Avalonia's storage provider. Opening and importing use one
 * filter built from the known formats plus archives. Exporting builds one picker type per offered
 * format. After the user picks a file, the format is settled and only then are the bytes produced
 * and written. The text methods read and write whole files through a reader or writer.
 */
using System.IO;
using Avalonia.Controls;
using Avalonia.Platform.Storage;
using GalroVex.Model;
using GalroVex.Model.Storage;

namespace GalroVex.Ui.Storage;

/// <summary>
/// Opens and saves files through the open and save pickers of the top level's storage provider.
/// </summary>
public class AvaloniaStorageAdapter(TopLevel topLevel) : IStorageAdapter
{
    /// <summary>
    /// Built once from FileFormat.All, so a newly added format is offered without changes here.
    /// </summary>
    static readonly FilePickerFileType Activities = new("Activities")
    {
        Patterns = [.. FileFormat.All.Select(f => "*" + f.Extension), "*.gz", "*.zip"],
    };

    /// <summary>Null when the picker is dismissed.</summary>
    public async Task<FileVersion?> OpenFileAsync()
    {
        var files = await topLevel.StorageProvider.OpenFilePickerAsync(new FilePickerOpenOptions
        {
            Title = "Import",
            FileTypeFilter = [Activities, FilePickerFileTypes.All],
        });
        return await FileVersion.FromStorage(files.FirstOrDefault());
    }

    /// <summary>
    /// The format is the one whose extension the chosen name ends with, else the chosen file type,
    /// else the preferred one.
    /// </summary>
    public async Task<bool> SaveAsync(string name, IReadOnlyList<FileFormat> formats, FileFormat preferred, Func<FileFormat, Task<byte[]>> getBytes)
    {
        // One fresh picker type per format. The dictionary leads from whatever type the picker
        // hands back to the format it stands for.
        var types = formats.ToDictionary(f => new FilePickerFileType(f.Name) { Patterns = ["*" + f.Extension] });
        // The suggested type is the preferred format's type. It is null when preferred is not
        // among the offered formats.
        var result = await topLevel.StorageProvider.SaveFilePickerWithResultAsync(new FilePickerSaveOptions
        {
            Title = "Export",
            SuggestedFileName = name + preferred.Extension,
            FileTypeChoices = [.. types.Keys],
            SuggestedFileType = types.Keys.FirstOrDefault(t => types[t] == preferred),
        });
        if (result.File is not { } file)
        {
            return false;
        }

        var format = FileFormat.FindByFileName(file.Name)
            ?? (result.SelectedFileType is { } type && types.TryGetValue(type, out var chosen) ? chosen : preferred);
        // getBytes runs only after a target is chosen, so a dismissed picker costs no conversion.
        // An exception from it propagates before the file is opened for writing.
        var bytes = await getBytes(format);
        await using var stream = await file.OpenWriteAsync();
        await stream.WriteAsync(bytes);
        return true;
    }

    public async Task<TextFile?> OpenTextAsync(TextFileType type)
    {
        var files = await topLevel.StorageProvider.OpenFilePickerAsync(new FilePickerOpenOptions
        {
            FileTypeFilter = [ToFileType(type)],
        });
        if (files.FirstOrDefault() is not { } file)
        {
            return null;
        }

        await using var stream = await file.OpenReadAsync();
        using var reader = new StreamReader(stream);
        // StreamReader decodes as UTF-8 unless a byte order mark says otherwise.
        return new TextFile(file.Name, await reader.ReadToEndAsync());
    }

    /// <summary>The name the text was saved under, or null when the picker is dismissed.</summary>
    public async Task<string?> SaveTextAsync(TextFile file, TextFileType type)
    {
        var saved = await topLevel.StorageProvider.SaveFilePickerAsync(new FilePickerSaveOptions
        {
            SuggestedFileName = file.Name,
            FileTypeChoices = [ToFileType(type)],
        });
        if (saved is null)
        {
            return null;
        }

        await using var stream = await saved.OpenWriteAsync();
        // The writer is declared after the stream, so it is disposed first and flushes its buffer
        // before the stream closes.
        await using var writer = new StreamWriter(stream);
        await writer.WriteAsync(file.Text);
        return saved.Name;
    }

    /// <summary>
    /// "gpx" and ".gpx" both become the pattern "*.gpx".
    /// </summary>
    static FilePickerFileType ToFileType(TextFileType type) =>
        new(type.Name) { Patterns = ["*." + type.Extension.TrimStart('.')] };
}
