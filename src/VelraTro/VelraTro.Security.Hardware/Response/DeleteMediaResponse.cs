/*
 * Reply to /alg_media_delete, carrying a MediaName beside the inherited BaseMqttResponse fields.
 */
using System.Text.Json.Serialization;

namespace VelraTro.Security.Hardware.SophGo.Response
{
    public class DeleteMediaResponse: BaseMqttResponse
    {
        /// <summary>
        ///     媒体的名称
        /// </summary>
        public string MediaName { get; set; }
    }
}
