using System.Text.Json.Serialization;
using GalroVex.Model.Strava;

namespace GalroVex.Model.Data;

[JsonSerializable(typeof(Dictionary<string, Cookie>))]
[JsonSerializable(typeof(List<GalroVex.Model.GarminConnect.GarminCookie>))]
[JsonSerializable(typeof(List<GalroVex.Model.GarminConnect.GarminActivity>))]
[JsonSerializable(typeof(GalroVex.Model.GarminConnect.GarminActivity))]
[JsonSerializable(typeof(List<GalroVex.Model.GarminConnect.ActivityType>))]
[JsonSerializable(typeof(StravaUploadResponse))]
[JsonSerializable(typeof(StravaTrainingActivitiesResponse))]
public partial class ModelJsonContext : JsonSerializerContext;
