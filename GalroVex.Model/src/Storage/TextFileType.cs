namespace GalroVex.Model.Storage;

/// <summary>A kind of text file, and its extension.</summary>
public sealed record TextFileType(
	string Name,
	string Extension
);
