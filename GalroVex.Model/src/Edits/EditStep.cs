/*
 * Pairs an edit's name with the value saved for undo or redo.
 */
namespace GalroVex.Model.Edits;

public sealed record EditStep<T>(string Name, T Value);
