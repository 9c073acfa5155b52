/*
 * Answers every storage call at once without reading or writing anything; saves and text opens
 * report nothing done through false or null.
 */
namespace GalroVex.Model.Storage;

/// <summary>A storage adapter that does nothing.</summary>
public class NullStorageAdapter : IStorageAdapter {

	/// <summary>
	/// Opening still succeeds, with an empty file named fake.
	/// </summary>
	public Task<FileVersion?> OpenFileAsync() => Task.FromResult<FileVersion?>(new FileVersion("fake", []));

	public Task<bool> SaveAsync(string name, IReadOnlyList<FileFormat> formats, FileFormat preferred, Func<FileFormat, Task<byte[]>> getBytes) => Task.FromResult(false);

	public Task<TextFile?> OpenTextAsync(TextFileType type) => Task.FromResult<TextFile?>(null);

	public Task<string?> SaveTextAsync(TextFile file, TextFileType type) => Task.FromResult<string?>(null);
}
