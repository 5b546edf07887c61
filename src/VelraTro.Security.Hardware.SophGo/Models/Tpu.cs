/*
 * Reports TPU load from JSON: total and used TPU memory in KB, and tpu_usage, all as integers.
 */
using VelraTro.Model;
using Newtonsoft.Json;
using System.Text.Json.Serialization;

namespace VelraTro.Security.Hardware.SophGo.Models
{
    /// <summary>
    /// These keys match MemoryInfo's mem_total and mem_usage but are typed int rather than double.
    /// Free TPU memory is MemTotal minus MemUsage: for example, 4096 minus 1024 gives 3072 KB.
    /// </summary>
    public class Tpu : IEntity
    {
        /// <summary>
        /// TPU内存总量，单位KB
        /// </summary>
        [JsonProperty("mem_total")]
        [JsonPropertyName("mem_total")]
        public int MemTotal { get; set; }

        /// <summary>
        /// TPU已经使用的内存,单位：KB
        /// </summary>
        [JsonProperty("mem_usage")]
        [JsonPropertyName("mem_usage")]
        public int MemUsage { get; set; }

        /// <summary>
        /// tpu占用率 int
        /// </summary>
        [JsonProperty("tpu_usage")]
        [JsonPropertyName("tpu_usage")]
        public int TpuUsage { get; set; }
    }
}
