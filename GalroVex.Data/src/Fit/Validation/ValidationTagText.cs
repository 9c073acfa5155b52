/*
 * Turns validation tag flags into display text: Order fixes which flags are shown and in what
 * sequence, Split picks the ones that are set, and Format joins their names.
 */
using System.Collections.Immutable;

namespace GalroVex.Data.Fit.Validation;

public static class ValidationTagText
{
	public static IReadOnlyList<ValidationTag> Order { get; } =
	[
		ValidationTag.GarminConnect,
		ValidationTag.Strava,
		ValidationTag.FitSdk,
		ValidationTag.GalroVex
	];

	public static string GetName(ValidationTag tag)
	{
		// Only a single named flag matches; a combined value matches none and throws.
		return (tag == ValidationTag.GarminConnect) ? "Garmin Connect" : ((tag != ValidationTag.Strava) ? ((tag != ValidationTag.FitSdk) ? ((tag == ValidationTag.GalroVex) ? "GalroVex" : throw new ArgumentOutOfRangeException("tag")) : "FIT SDK") : "Strava");
	}

	public static IReadOnlyList<ValidationTag> Split(ValidationTag tags)
	{
		return Order.Where<ValidationTag>((ValidationTag tag) => tags.HasFlag(tag)).ToList();
	}

	public static string Format(ValidationTag tags)
	{
		// Example: Strava | FitSdk splits to Strava then FitSdk and formats as "Strava, FIT SDK",
		// whatever order the flags were combined in.
		return string.Join(", ", Split(tags).Select(GetName));
	}
}
