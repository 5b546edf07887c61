/*
 * Holds one stored feature template: an integer feature id under the JSON key fid, the feature
 * data and base image as strings, and the image size as an integer.
 */
using VelraTro.Model;
using Newtonsoft.Json;
using System.Text.Json.Serialization;

namespace VelraTro.Security.Hardware.SophGo.Models
{
    /// <summary>
    /// Jpeg and Size are set independently, and nothing in this class checks that Size matches the
    /// length of the Jpeg data.
    /// </summary>
    public class SuitTemplate : IEntity
    {
        /// <summary>
        /// 特征ID
        /// </summary>
        [JsonProperty("fid")]
        [JsonPropertyName("fid")]
        public int FeatureId { get; set; }

        /// <summary>
        /// 特征数据
        /// </summary>
        [JsonProperty("feature")]
        [JsonPropertyName("feature")]
        public string Feature { get; set; }

        /// <summary>
        /// 底图数据
        /// </summary>
        [JsonProperty("jpeg")]
        [JsonPropertyName("jpeg")]
        public string Jpeg { get; set; }

        /// <summary>
        /// 底图数据大小
        /// </summary>
        [JsonProperty("size")]
        [JsonPropertyName("size")]
        public int Size { get; set; }
    }
}
