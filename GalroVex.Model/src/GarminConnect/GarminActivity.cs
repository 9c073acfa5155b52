/*
 * Reads one entry of Garmin Connect's activity list JSON. Only the id, the name and the GMT start
 * time are bound.
 */
using System.Text.Json.Serialization;

namespace GalroVex.Model.GarminConnect;

/// <summary>An activity in Garmin Connect's activity list.</summary>
public class GarminActivity
{
    [JsonPropertyName("activityId")]
    public long ActivityId { get; set; }

    [JsonPropertyName("activityName")]
    public string? ActivityName { get; set; }

    /// <summary>
    /// The start time is bound straight to a DateTime.
    /// </summary>
    [JsonPropertyName("startTimeGMT")]
    public DateTime StartTimeGMT { get; set; }
}
