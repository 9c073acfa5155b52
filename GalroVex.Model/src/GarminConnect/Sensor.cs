/*
 * Holds one sensor entry from Garmin JSON, with each property bound to its camelCase key by
 * JsonPropertyName.
 */
using System.Text.Json.Serialization;

namespace GalroVex.Model.GarminConnect
{
    public class Sensor
    {
        [JsonPropertyName("sku")]
        public string Sku { get; set; }
        [JsonPropertyName("sourceType")]
        public string SourceType { get; set; }
        /// <summary>
        /// Read as a JSON number, not text.
        /// </summary>
        [JsonPropertyName("softwareVersion")]
        public double SoftwareVersion { get; set; }
        [JsonPropertyName("localDeviceType")]
        public string LocalDeviceType { get; set; }
    }
}
