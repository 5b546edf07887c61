/*
 * Reports device memory from the JSON keys mem_total and mem_usage, both in Kb and kept as double.
 * Free memory is their difference: for example, 2048 total minus 512 used leaves 1536.
 */
using VelraTro.Model;
using Newtonsoft.Json;
using System.Text.Json.Serialization;

namespace VelraTro.Security.Hardware.SophGo.Models
{
    /// <summary>
    /// Properties are virtual, so a derived type can override them.
    /// </summary>
    public class MemoryInfo : IEntity
    {
        /// <summary>
        /// 设备内存，单位Kb
        /// </summary>
        [JsonProperty("mem_total")]
        [JsonPropertyName("mem_total")]
        public virtual double MemoryTotal { get; set; }

        /// <summary>
        /// 系统已经使用的内存,单位：Kb
        /// </summary>
        [JsonProperty("mem_usage")]
        [JsonPropertyName("mem_usage")]
        public virtual double MemoryUsage { get; set; }
    }
}
