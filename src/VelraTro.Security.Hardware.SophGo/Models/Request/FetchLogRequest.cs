/*
 * Requests one page of the app log through the /app_log_fetch event, sending the page and filter
 * keys.
 */
using VelraTro.Security.Hardware.SophGo.Request;
using Newtonsoft.Json;
using System.Text.Json.Serialization;

namespace VelraTro.Security.Hardware.SophGo.Models.Request
{
    /// <summary>
    /// Pages count from 1, with 1 the newest, so page 2 holds the next-older entries. Filter
    /// narrows the result by keyword.
    /// </summary>
    public class FetchLogRequest : BaseMqttSetRequest
    {
        public override string Event => "/app_log_fetch";

        /// <summary>
        /// 页码: 从1开始，1是最接近当前时间的页码
        /// </summary>
        [JsonProperty("page")]
        [JsonPropertyName("page")]
        public int Page { get; set; }

        /// <summary>
        /// 关键字过滤
        /// </summary>
        [JsonProperty("filter")]
        [JsonPropertyName("filter")]
        public string Filter { get; set; }
    }
}
