/*
 * Holds one feature library: its integer id, a name, and its feature templates as SuitTemplate
 * entries under the JSON key features.
 */
using VelraTro.Model;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace VelraTro.Security.Hardware.SophGo.Models
{
    /// <summary>
    /// The C# name SuitId differs from the JSON key id, so code and payload use different names for
    /// the same value.
    /// </summary>
    public class SuitItem : IEntity
    {
        /// <summary>
        /// 底库ID
        /// </summary>
        [JsonProperty("id")]
        [JsonPropertyName("id")]
        public int SuitId { get; set; }

        /// <summary>
        /// 底库名称
        /// </summary>
        [JsonProperty("name")]
        [JsonPropertyName("name")]
        public string Name { get; set; }

        /// <summary>
        /// 底库特征列表
        /// </summary>
        [JsonProperty("features")]
        [JsonPropertyName("features")]
        public IEnumerable<SuitTemplate> Features { get; set; }
    }
}
