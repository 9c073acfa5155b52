/*
 * Debug is on if any input says so; the variable must be exactly lowercase "true".
 */
namespace GalroVex.Model;

public sealed record DebugMode(bool IsOn)
{
	public static DebugMode Detect(bool isDebugBuild, bool isDebuggerAttached, string? galrovexDebug) =>
		new(isDebugBuild || isDebuggerAttached || galrovexDebug == "true");
}
