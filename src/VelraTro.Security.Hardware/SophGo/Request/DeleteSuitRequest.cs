/*
 * Removes the suit group given by sid; DeleteSuitTemplateRequest instead also names a feature id.
 */
using System.Text.Json.Serialization;
using Newtonsoft.Json;

namespace VelraTro.Security.Hardware.SophGo.Request
{
    public class DeleteSuitRequest : BaseMqttSetRequest
    {
        public override string Event => "/alg_suit_group_remove";

        [JsonPropertyName("sid")]
        [JsonProperty("sid")]
        public int SuitId { get; set; }
    }
}
