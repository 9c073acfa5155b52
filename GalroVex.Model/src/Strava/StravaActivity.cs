/*
 * Binds one entry of Strava's activity list JSON by its snake_case names. The id is the only
 * non-nullable key besides the two raw numbers.
 */
using System.Text.Json.Serialization;

namespace GalroVex.Model.Strava;

/// <summary>One activity of Strava's JSON activity list.</summary>
public class StravaActivity {
	[JsonPropertyName("id")]
	public long Id { get; set; }

	[JsonPropertyName("name")]
	public string? Name { get; set; }

	[JsonPropertyName("sport_type")]
	public string? Type { get; set; }

	/// <summary>
	/// The start time stays as text and is not parsed here.
	/// </summary>
	[JsonPropertyName("start_time")]
	public string? StartTime { get; set; }

	[JsonPropertyName("distance_raw")]
	public double DistanceRaw { get; set; }

	[JsonPropertyName("elapsed_time_raw")]
	public double ElapsedTimeRaw { get; set; }

	[JsonPropertyName("description")]
	public string? Description { get; set; }
}
