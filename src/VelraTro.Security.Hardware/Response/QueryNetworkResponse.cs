/*
 * Reply to /app_network_query with one interface's address, mask, gateway, MAC, name and DNS, all
 * as strings. Each property carries both a Newtonsoft and a System.Text.Json name, so either
 * serializer reads the same lowercase keys, ipaddr included.
 */
using Newtonsoft.Json;
using System.Text.Json.Serialization;

namespace VelraTro.Security.Hardware.SophGo.Response
{
    /// <summary>
    /// Inherits BoardIp, BoardId, Event and Result. The controller-reply handler fills it through
    /// JObject.ToObject, so the JsonProperty names are the ones applied there.
    /// </summary>
    public class QueryNetworkResponse : BaseMqttResponse
    {
        /// <summary>
        ///     IP 地址
        /// </summary>
        [JsonProperty("ipaddr")]
        [JsonPropertyName("ipaddr")]
        public virtual string Ipaddr { get; set; }

        /// <summary>
        ///     子网掩码
        /// </summary>
        [JsonProperty("mask")]
        [JsonPropertyName("mask")]
        public virtual string Mask { get; set; }

        /// <summary>
        ///     默认网关
        /// </summary>
        [JsonProperty("gateway")]
        [JsonPropertyName("gateway")]
        public virtual string Gateway { get; set; }

        /// <summary>
        ///     mac
        /// </summary>
        [JsonProperty("mac")]
        [JsonPropertyName("mac")]
        public virtual string Mac { get; set; }

        /// <summary>
        ///     网卡名称
        /// </summary>
        [JsonProperty("name")]
        [JsonPropertyName("name")]
        public virtual string Name { get; set; }

        /// <summary>
        ///     DNS
        /// </summary>
        [JsonProperty("dns")]
        [JsonPropertyName("dns")]
        public virtual string Dns { get; set; }
    }
}
