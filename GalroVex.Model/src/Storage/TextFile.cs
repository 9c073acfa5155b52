namespace GalroVex.Model.Storage;

/// <summary>Some text and its name.</summary>
public sealed record TextFile(
	string Name,
	string Text
);
