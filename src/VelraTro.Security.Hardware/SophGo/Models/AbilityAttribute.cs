/*
 * Holds whether an ability needs a line or a zone, each with its description text; both
 * System.Text.Json and Newtonsoft.Json attributes pin the same camelCase keys, so either
 * serializer reads and writes it alike.
 */
using System.Text.Json.Serialization;
using VelraTro.Model;
using Newtonsoft.Json;

namespace VelraTro.Security.Hardware.SophGo.Models
{
    public class AbilityAttribute : IEntity
    {
        [JsonPropertyName("lineDesc")]
        [JsonProperty("lineDesc")]
        public string LineDesc { get; set; }
        [JsonPropertyName("lineRequired")]
        [JsonProperty("lineRequired")]
        public bool LineRequired { get; set; }
        [JsonPropertyName("zoneDesc")]
        [JsonProperty("zoneDesc")]
        public string ZoneDesc { get; set; }
        [JsonPropertyName("zoneRequired")]
        [JsonProperty("zoneRequired")]
        public bool ZoneRequired { get; set; }
    }
}
