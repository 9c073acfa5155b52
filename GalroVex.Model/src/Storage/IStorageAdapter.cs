/*
 * Opens and saves files and text; SaveAsync gets allowed formats, a preferred one, and a callback
 * producing bytes per format.
 */
namespace GalroVex.Model.Storage;
public interface IStorageAdapter
{
    Task<FileVersion> OpenFileAsync();
    Task<bool> SaveAsync(string name, IReadOnlyList<FileFormat> formats,FileFormat preferred, Func<FileFormat, Task<byte[]>> getBytes);
    Task<TextFile> OpenTextAsync(TextFileType type);
    Task<string> SaveTextAsync(TextFile file, TextFileType type);
}
