/*
 * Reply to /alg_task_delete, carrying an AlgTaskSession name beside the inherited board fields and
 * Result.
 */
using VelraTro.Security.Hardware.SophGo.Models;
using System.Text.Json.Serialization;

namespace VelraTro.Security.Hardware.SophGo.Response
{
    public class DeleteAlgTaskResponse : BaseMqttResponse
    {
        /// <summary>
        ///     AlgTask 会话名
        /// </summary>
        public string AlgTaskSession { get; set; }
    }
}
