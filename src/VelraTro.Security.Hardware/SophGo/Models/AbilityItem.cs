/*
 * Describes one entry of an ability listing, combining scalar fields with a nested
 * AbilityAttribute and lists of parameters and policies; every key is pinned for both JSON
 * libraries.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;
using VelraTro.Model;
using Newtonsoft.Json;

namespace VelraTro.Security.Hardware.SophGo.Models
{
    public class AbilityItem : IEntity
    {
        [JsonPropertyName("code")]
        [JsonProperty("code")]
        public int Code { get; set; }
        [JsonPropertyName("name")]
        [JsonProperty("name")]
        public string Name { get; set; }
        [JsonPropertyName("desc")]
        [JsonProperty("desc")]
        public string Desc { get; set; }
        [JsonPropertyName("sub")]
        [JsonProperty("sub")]
        public bool Sub { get; set; }
        [JsonPropertyName("item")]
        [JsonProperty("item")]
        public int Item { get; set; }
        /// <summary>
        /// Nested object under the key "attribute"; it stays null when the incoming JSON leaves
        /// that key out.
        /// </summary>
        [JsonPropertyName("attribute")]
        [JsonProperty("attribute")]
        public AbilityAttribute Attribute { get; set; }
        /// <summary>
        /// Parameters and Policy are typed as IEnumerable, so on read the serializers fill them
        /// with a concrete list; they remain null when the key is absent.
        /// </summary>
        [JsonPropertyName("parameters")]
        [JsonProperty("parameters")]
        public IEnumerable<AbilityParameter> Parameters { get; set; }
        [JsonPropertyName("permitted")]
        [JsonProperty("permitted")]
        public bool Permitted { get; set; }
        [JsonPropertyName("policy")]
        [JsonProperty("policy")]
        public IEnumerable<AbilityPolicy> Policy { get; set; }
    }
}
