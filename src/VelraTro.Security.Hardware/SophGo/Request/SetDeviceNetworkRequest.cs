/*
 * Applies network settings through the v2 event: a name, address, mask, gateway and a list of DNS
 * servers.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;
using Newtonsoft.Json;

namespace VelraTro.Security.Hardware.SophGo.Request
{
    public class SetDeviceNetworkRequest : BaseMqttSetRequest
    {
        public override string Event => "/app_network_apply_v2";

        [JsonPropertyName("name")]
        [JsonProperty("name")]
        public virtual string Name { get; set; }

        [JsonPropertyName("address")]
        [JsonProperty("address")]
        public virtual string Address { get; set; }

        [JsonPropertyName("mask")]
        [JsonProperty("mask")]
        public virtual string Mask { get; set; }

        [JsonPropertyName("gateway")]
        [JsonProperty("gateway")]
        public virtual string Gateway { get; set; }

        /// <summary>
        /// Unlike SetNetworkRequest, DNS is a list here and every key is pinned lowercase; the
        /// properties are virtual for subclass overrides.
        /// </summary>
        [JsonPropertyName("dns")]
        [JsonProperty("dns")]
        public virtual IEnumerable<string> Dns { get; set; }
    }
}
