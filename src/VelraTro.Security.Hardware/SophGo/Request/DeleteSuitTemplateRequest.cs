/*
 * Removes one entry, given by fid, from the suit given by sid, on event /alg_suit_remove; both
 * keys are pinned for either JSON library.
 */
using System.Text.Json.Serialization;
using Newtonsoft.Json;

namespace VelraTro.Security.Hardware.SophGo.Request
{
    public class DeleteSuitTemplateRequest : BaseMqttSetRequest
    {
        public override string Event => "/alg_suit_remove";

        [JsonPropertyName("sid")]
        [JsonProperty("sid")]
        public int SuitId { get; set; }

        [JsonPropertyName("fid")]
        [JsonProperty("fid")]
        public int FeatureId { get; set; }
    }
}
