/*
 * Names an algorithm only by its major and minor id, using the same pinned majorId and minorId
 * keys as AlgItem.
 */
using System.Text.Json.Serialization;
using VelraTro.Model;
using Newtonsoft.Json;

namespace VelraTro.Security.Hardware.SophGo.Models
{
    public class AlgTaskAlgo : IEntity
    {
        [JsonPropertyName("majorId")]
        [JsonProperty("majorId")]
        public int MajorId { get; set; }
        [JsonPropertyName("minorId")]
        [JsonProperty("minorId")]
        public int MinorId { get; set; }
    }
}
