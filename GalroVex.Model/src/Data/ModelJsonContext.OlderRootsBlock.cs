using GalroVex.Model.GarminConnect;
using GalroVex.Model.Strava;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace GalroVex.Model.Data;

[JsonSerializable(typeof(Dictionary<string, System.Net.Cookie>))]
[JsonSerializable(typeof(List<GarminCookie>))]
[JsonSerializable(typeof(GarminActivity))]
[JsonSerializable(typeof(List<GarminActivity>))]
[JsonSerializable(typeof(List<ActivityType>))]
[JsonSerializable(typeof(StravaUploadResponse))]
[JsonSerializable(typeof(StravaTrainingActivitiesResponse))]
public partial class ModelJsonContext : JsonSerializerContext
{
}
