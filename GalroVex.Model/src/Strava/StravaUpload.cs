using System.Net;
using System.Text.RegularExpressions;

namespace GalroVex.Model.Strava;

/// What Strava said happened with an upload.
public abstract partial record StravaUpload {
	/// <summary>
	/// The private constructor keeps the three nested records the only kinds of upload outcome.
	/// </summary>
	private StravaUpload() {
	}

	/// No Activity arrived, and no duplicate was named.
	public sealed record Failed : StravaUpload;

	/// Strava already holds this activity, under the given id and name.
	public sealed record Duplicate(
		long ActivityId,
		string Name
	) : StravaUpload;

	/// Strava read the upload, with the id of the activity it made, if any.
	public sealed record Uploaded(long? ActivityId) : StravaUpload;

	/// Reads an upload's error: one naming the activity it duplicates is a duplicate, anything else a failure.
	public static StravaUpload FromError(string? error) {
		// A null error cannot name a duplicate, so it reads as a failure.
		var match = error is null ? null : DuplicateError().Match(error);
		// An id too large for a long fails to parse, and the error then counts as a failure rather
		// than a duplicate.
		return match is {Success: true} && long.TryParse(match.Groups["id"].Value, out var id)
			? new Duplicate(id, WebUtility.HtmlDecode(match.Groups["name"].Value))
			: new Failed();
	}

	/// A link to the duplicated activity: its id from the href, its HTML-encoded name from the link text.
	[GeneratedRegex("""duplicate of <a href=['"]/activities/(?<id>\d+)['"][^>]*>(?<name>.*?)</a>""", RegexOptions.IgnoreCase)]
	private static partial Regex DuplicateError();
}
