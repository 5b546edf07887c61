/*
 * Describes a device's network setup as a list of NetworkAdapter entries plus DNS strings. Each
 * property names the same JSON key for both Newtonsoft and System.Text.Json.
 */
using VelraTro.Model;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace VelraTro.Security.Hardware.SophGo.Models
{
    public class DeviceNetwork : IEntity
    {
        [JsonProperty("adapter")]
        [JsonPropertyName("adapter")]
        public virtual IEnumerable<NetworkAdapter> Adapter { get; set; }

        [JsonProperty("dns")]
        [JsonPropertyName("dns")]
        public virtual IEnumerable<string> Dns { get; set; }
    }
}
