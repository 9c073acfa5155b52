using System.Text.RegularExpressions;

namespace GalroVex.Model;

/// <summary>
/// The activity date a file's name carries, such as <c>YYYY-MM-DD_HH-MM[-SS]</c> or
/// <c>YYYYMMDD_HHMM[SS]</c>.
/// </summary>
public static class FileNameDate {
	// Not preceded by a digit, and a separator is required before the time, so a run of digits
	// alone does not read as a date. Seconds are optional.
	static readonly Regex Pattern = new(@"(?<!\d)(\d{4})-?(\d{2})-?(\d{2})[-_](\d{2})-?(\d{2})(?:-?(\d{2}))?");

	/// <summary>
	/// Reads an embedded local date-time. Returns false for names without one, so the caller can
	/// apply its own default rather than this class inventing one.
	/// </summary>
	public static bool TryParse(string fileName, out DateTime local) {
		var match = Pattern.Match(fileName ?? "");
		// Groups after the whole-match group are concatenated; missing seconds become "00", so
		// "2024-03-05_07-30" gives "20240305073000".
		var stamp = string.Concat(match.Groups.Values.Skip(1).Select(group => group.Success ? group.Value : "00"));
		// The exact parse rejects impossible values such as month 13 or hour 25 even when the
		// pattern matched.
		if (match.Success && DateTime.TryParseExact(stamp, "yyyyMMddHHmmss", System.Globalization.CultureInfo.InvariantCulture, default, out local)) {
			return true;
		}

		local = default;
		return false;
	}
}
