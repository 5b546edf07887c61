using VelraTro.Security.Hardware.SophGo.Models;
using System.Text.Json.Serialization;

namespace VelraTro.Security.Hardware.SophGo.Response
{
    /// <summary>
    /// Reply to /alg_task_snap. Base64 holds the decoded jpg bytes, not the encoded text.
    /// </summary>
    public class FetchAlgTaskSnapshotResponse : BaseMqttResponse
    {
        /// <summary>
        ///     AlgTask 会话名
        /// </summary>
        public string AlgTaskSession { get; set; }

        /// <summary>
        ///     图片内容, BASE64编码的 jpg
        /// </summary>
        public byte[] Base64 { get; set; }
    }
}
