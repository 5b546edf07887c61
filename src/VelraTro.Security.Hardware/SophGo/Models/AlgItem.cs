/*
 * Describes one algorithm a device can run, identified by a major and minor id, with its line and
 * zone requirements; every key is pinned for both JSON libraries.
 */
using System.Text.Json.Serialization;
using VelraTro.Model;
using Newtonsoft.Json;

namespace VelraTro.Security.Hardware.SophGo.Models
{
    public class AlgItem : IEntity
    {
        [JsonPropertyName("lineDesc")]
        [JsonProperty("lineDesc")]
        public string LineDesc { get; set; }
        [JsonPropertyName("lineRequired")]
        [JsonProperty("lineRequired")]
        public bool LineRequired { get; set; }
        /// <summary>
        /// MajorId and MinorId use the same keys as AlgTaskAlgo, so both types read the same
        /// majorId/minorId pair from JSON.
        /// </summary>
        [JsonPropertyName("majorId")]
        [JsonProperty("majorId")]
        public int MajorId { get; set; }
        [JsonPropertyName("majorOnly")]
        [JsonProperty("majorOnly")]
        public bool MajorOnly { get; set; }
        [JsonPropertyName("minorId")]
        [JsonProperty("minorId")]
        public int MinorId { get; set; }
        [JsonPropertyName("name")]
        [JsonProperty("name")]
        public string Name { get; set; }
        [JsonPropertyName("zoneDesc")]
        [JsonProperty("zoneDesc")]
        public string ZoneDesc { get; set; }
        [JsonPropertyName("zoneRequired")]
        [JsonProperty("zoneRequired")]
        public bool ZoneRequired { get; set; }
    }
}
