/*
 * Receives one page of the activity list deserialized from JSON, with the paging counts alongside
 * the activities.
 */
using System.Text.Json.Serialization;

namespace GalroVex.Model.Strava;

/// <summary>One page of the JSON activity list.</summary>
public class StravaTrainingActivitiesResponse {
	[JsonPropertyName("page")]
	public int Page { get; set; }

	[JsonPropertyName("perPage")]
	public int PerPage { get; set; }

	[JsonPropertyName("total")]
	public int Total { get; set; }

	/// <summary>
	/// Empty by default, so a page lacking models gives no activities.
	/// </summary>
	[JsonPropertyName("models")]
	public List<StravaActivity> Models { get; set; } = [];
}
