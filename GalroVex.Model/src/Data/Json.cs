/*
 * Extension helpers that map JSON text or HTTP content to typed objects and back, using
 * caller-supplied type metadata.
 */
using System.Net.Http.Json;
using System.Text.Json;
using System.Text.Json.Serialization.Metadata;

namespace GalroVex.Model.Data;

public static class Json
{
    public static async Task<T?> MapFromJson<T>(this HttpContent content, JsonTypeInfo<T> type)
    {
        // Buffers the whole body as a string, then reuses the string overload, so parse failures
        // return default here too.
        return MapFromJson<T>(await content.ReadAsStringAsync(), type);
    }

    public static T? MapFromJson<T>(this string json, JsonTypeInfo<T> type)
    {
        try
        {
            return JsonSerializer.Deserialize<T>(json, type);
        }
        catch (Exception)
        {
            // Any deserialization exception maps to default, so a failed parse looks the same as a
            // JSON null.
            return default;
        }
    }

    public static string ToJson<T>(this T value, JsonTypeInfo<T> type)
    {
        return JsonSerializer.Serialize(value, type);
    }
}
