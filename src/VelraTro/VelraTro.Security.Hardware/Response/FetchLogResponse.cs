/*
 * Reply to /app_log_fetch; the log content sits in Log beside the inherited board fields.
 */
using VelraTro.Security.Hardware.SophGo.Models;
using System.Text.Json.Serialization;

namespace VelraTro.Security.Hardware.SophGo.Response
{
    public class FetchLogResponse : BaseMqttResponse
    {
        /// <summary>
        ///     日志内容
        /// </summary>
        public LogData Log { get; set; }
    }
}
