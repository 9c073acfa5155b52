/*
 * Plain data shapes that System.Text.Json maps to and from Garmin Connect JSON, each property
 * bound to its camelCase key by JsonPropertyName; they hold no logic.
 */
using System.Text.Json.Serialization;

namespace GalroVex.Model.GarminConnect;

public class ActivityType
{
    [JsonPropertyName("typeId")]
    public long TypeId { get; set; }

    [JsonPropertyName("typeKey")]
    public string TypeKey { get; set; }

    [JsonPropertyName("parentTypeId")]
    public long? ParentTypeId { get; set; }

    [JsonPropertyName("sortOrder")]
    public long SortOrder { get; set; }
}

public class AccessControlRule
{
    [JsonPropertyName("typeId")]
    public long TypeId { get; set; }

    [JsonPropertyName("typeKey")]
    public string TypeKey { get; set; }
}

public class DeviceMetaData
{
    [JsonPropertyName("deviceId")]
    public string DeviceId { get; set; }

    [JsonPropertyName("deviceTypePk")]
    public long DeviceTypePk { get; set; }

    [JsonPropertyName("deviceVersionPk")]
    public long DeviceVersionPk { get; set; }
}
