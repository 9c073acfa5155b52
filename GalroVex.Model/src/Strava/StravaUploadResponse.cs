using System.Text.Json.Serialization;

namespace GalroVex.Model.Strava;

/// The statuses reported while an upload is processed.
public class StravaUploadResponse : List<StravaUploadStatus> {
}

/// One status of Strava's upload progress. `error` names a duplicate, if any; see `StravaUpload`.
public class StravaUploadStatus {
	/// <summary>
	/// The id of the upload itself, not of any activity it made.
	/// </summary>
	[JsonPropertyName("id")]
	public long Id { get; set; }

	[JsonPropertyName("name")]
	public string? Name { get; set; }

	[JsonPropertyName("progress")]
	public int Progress { get; set; }

	[JsonPropertyName("workflow")]
	public string? Workflow { get; set; }

	[JsonPropertyName("start_date")]
	public DateTime? StartDate { get; set; }

	/// <summary>
	/// Passed to StravaUpload.FromError, which reads a duplicate's id and name out of this text.
	/// </summary>
	[JsonPropertyName("error")]
	public string? Error { get; set; }

	/// <summary>
	/// Null until processing has produced an activity.
	/// </summary>
	[JsonPropertyName("activity")]
	public StravaActivity? Activity { get; set; }
}
