#nullable enable
#pragma warning disable CS9113

namespace GalroVex.Model.Data;

using System.Text.Json.Serialization;


using GalroVex.Model;
using GalroVex.Model.GarminConnect;
using GalroVex.Model.Strava;

/// <summary>
/// Source-generated JSON-serialization context for model/data types.
/// </summary>
[JsonSerializable(typeof(Dictionary<string, System.Net.Cookie>))]
[JsonSerializable(typeof(List<GarminCookie>))]

[JsonSerializable(typeof(GarminActivity))]
[JsonSerializable(typeof(List<GarminActivity>))]
[JsonSerializable(typeof(List<GalroVex.Model.GarminConnect.ActivityType>))]

[JsonSerializable(typeof(StravaUploadResponse))]
[JsonSerializable(typeof(StravaTrainingActivitiesResponse))]

public partial class ModelJsonContext : JsonSerializerContext;
