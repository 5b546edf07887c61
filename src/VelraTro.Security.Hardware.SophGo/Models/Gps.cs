/*
 * Holds a GPS reading taken from JSON: an availability flag, two speed values, longitude and
 * latitude as doubles, and UTC time as text. The hemisphere of each coordinate is given by a
 * separate letter string, E or W and N or S.
 */
using VelraTro.Model;
using Newtonsoft.Json;
using System.Text.Json.Serialization;

namespace VelraTro.Security.Hardware.SophGo.Models
{
    /// <summary>
    /// Each property carries both JsonProperty and JsonPropertyName with the same key, so both
    /// serializers read and write identical camelCase names. Renaming a key means changing both
    /// attributes, or the two serializers will disagree.
    /// </summary>
    public class Gps : IEntity
    {
        /// <summary>
        /// GPS是否可用
        /// </summary>
        [JsonProperty("available")]
        [JsonPropertyName("available")]
        public bool Available { get; set; }

        /// <summary>
        /// 速度
        /// </summary>
        [JsonProperty("kSpeed")]
        [JsonPropertyName("kSpeed")]
        public double KSpeed { get; set; }

        /// <summary>
        /// 速度
        /// </summary>
        [JsonProperty("nSpeed")]
        [JsonPropertyName("nSpeed")]
        public double NSpeed { get; set; }

        /// <summary>
        /// 经度
        /// </summary>
        [JsonProperty("longitude")]
        [JsonPropertyName("longitude")]
        public double Longitude { get; set; }

        /// <summary>
        /// 东西经 E东经  W西经
        /// </summary>
        [JsonProperty("longitudeType")]
        [JsonPropertyName("longitudeType")]
        public string LongitudeType { get; set; }

        /// <summary>
        /// 纬度
        /// </summary>
        [JsonProperty("latitude")]
        [JsonPropertyName("latitude")]
        public double Latitude { get; set; }

        /// <summary>
        /// 南北纬度  N北纬  S南纬
        /// </summary>
        [JsonProperty("latitudeType")]
        [JsonPropertyName("latitudeType")]
        public string LatitudeType { get; set; }

        /// <summary>
        /// UTC时间
        /// </summary>
        [JsonProperty("utc")]
        [JsonPropertyName("utc")]
        public string Utc { get; set; }
    }
}
