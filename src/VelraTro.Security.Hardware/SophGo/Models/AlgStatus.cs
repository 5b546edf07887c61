/*
 * Represents a task status as a label, a numeric type and an optional style; the properties are
 * virtual so a subclass can override them.
 */
using VelraTro.Model;
using System.Text.Json.Serialization;
using Newtonsoft.Json;
using JsonIgnoreAttribute = System.Text.Json.Serialization.JsonIgnoreAttribute;

namespace VelraTro.Security.Hardware.SophGo.Models
{
    public class AlgStatus : IEntity
    {
        [JsonPropertyName("label")]
        [JsonProperty("label")]
        public virtual string Label { get; set; }
        [JsonPropertyName("type")]
        [JsonProperty("type")]
        public virtual int Type { get; set; }
        /// <summary>
        /// Style is left out of the output when null, by NullValueHandling in Newtonsoft and by the
        /// WhenWritingNull condition in System.Text.Json.
        /// </summary>
        [JsonPropertyName("style")]
        [JsonProperty("style", NullValueHandling = NullValueHandling.Ignore)]
        [JsonIgnore(Condition = System.Text.Json.Serialization.JsonIgnoreCondition.WhenWritingNull)]
        public virtual string Style { get; set; }
    }
}
