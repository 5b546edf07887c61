/*
 * Describes one network adapter as exchanged in JSON under lowercase or snake_case keys. It
 * carries address, gateway, mask, MAC and DNS strings, the real device name beside a custom name,
 * and a type code. It also has flags for DHCP allowed, DHCP enabled, wired and read-only.
 * DeviceNetwork holds a list of these. Every property is virtual and names its key twice, once for
 * Newtonsoft and once for System.Text.Json, so both serializers map the same keys.
 */
using VelraTro.Model;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace VelraTro.Security.Hardware.SophGo.Models
{
    /// <summary>
    /// Address, Gateway, Mask and Mac are plain strings, so nothing here checks their format. Type
    /// is free text rather than an enum, so any code the device sends still deserializes and must
    /// be compared as a string. DhcpAllow and DhcpEnable are independent booleans, and this class
    /// does not tie one to the other.
    /// </summary>
    public class NetworkAdapter : IEntity
    {
        /// <summary>
        /// 配置地址
        /// </summary>
        [JsonProperty("address")]
        [JsonPropertyName("address")]
        public virtual string Address { get; set; }

        /// <summary>
        /// 适配器实际设备名称
        /// </summary>
        [JsonProperty("device")]
        [JsonPropertyName("device")]
        public virtual string Device { get; set; }

        /// <summary>
        /// 自定义适配器名称
        /// </summary>
        [JsonProperty("name")]
        [JsonPropertyName("name")]
        public virtual string Name { get; set; }

        /// <summary>
        /// 网关
        /// </summary>
        [JsonProperty("gateway")]
        [JsonPropertyName("gateway")]
        public virtual string Gateway { get; set; }

        /// <summary>
        /// MAC
        /// </summary>
        [JsonProperty("mac")]
        [JsonPropertyName("mac")]
        public virtual string Mac { get; set; }

        /// <summary>
        /// 设备掩码
        /// </summary>
        [JsonProperty("mask")]
        [JsonPropertyName("mask")]
        public virtual string Mask { get; set; }

        /// <summary>
        /// 适配器类型                         
        /// lo          回环适配器                           主要用于本机回环测试
        /// wire        有线网络适配器                      主要用于物理有线网卡
        /// vir         虚拟网络适配器                        主要用于docker和虚拟机已经保留虚拟网卡
        /// dummpy      虚拟网络适配器                       主要用于设备运行时候的内部连接网络适配器
        /// web         WEB配置之后虚拟出来的网络适配器  主要用于web用户配置预留的网络适配器接口
        /// </summary>
        [JsonProperty("type")]
        [JsonPropertyName("type")]
        public virtual string Type { get; set; }

        /// <summary>
        /// DNS列表
        /// </summary>
        [JsonProperty("dns")]
        [JsonPropertyName("dns")]
        public virtual IEnumerable<string> Dns { get; set; }

        /// <summary>
        /// 是否允许dhcp模式
        /// </summary>
        [JsonProperty("dhcp_allow")]
        [JsonPropertyName("dhcp_allow")]
        public virtual bool DhcpAllow { get; set; }

        /// <summary>
        /// 是否开启dhcp模式
        /// </summary>
        [JsonProperty("dhcp_enable")]
        [JsonPropertyName("dhcp_enable")]
        public virtual bool DhcpEnable { get; set; }

        /// <summary>
        /// 是否是有线配置
        /// </summary>
        [JsonProperty("wired")]
        [JsonPropertyName("wired")]
        public virtual bool Wired { get; set; }

        /// <summary>
        /// 是否可以修改
        /// </summary>
        [JsonProperty("readonly")]
        [JsonPropertyName("readonly")]
        public virtual bool Readonly { get; set; }
    }
}
