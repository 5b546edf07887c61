/*
 * Sends a JPEG string to the board for the suit given by sid, over the Topic built in
 * BaseMqttSetRequest; the sid and jpeg keys are pinned.
 */
using System.Text.Json.Serialization;
using Newtonsoft.Json;

namespace VelraTro.Security.Hardware.SophGo.Request
{
    public class AppendSuitRequest : BaseMqttSetRequest
    {
        public override string Event => "/alg_suit_append";

        [JsonPropertyName("sid")]
        [JsonProperty("sid")]
        public int SuitId { get; set; }

        [JsonPropertyName("jpeg")]
        [JsonProperty("jpeg")]
        public string Jpeg { get; set; }
    }
}
