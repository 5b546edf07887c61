/*
 * Sends a command string to the board under the cmd key, with a reboot flag; both keys are pinned
 * for either JSON library.
 */
using System.Text.Json.Serialization;
using Newtonsoft.Json;

namespace VelraTro.Security.Hardware.SophGo.Request
{
    public class SendCommandRequest : BaseMqttSetRequest
    {
        public override string Event => "/app_system_cmd";

        [JsonPropertyName("cmd")]
        [JsonProperty("cmd")]
        public string Command { get; set; }

        [JsonPropertyName("reboot")]
        [JsonProperty("reboot")]
        public bool Reboot { get; set; }
    }
}
