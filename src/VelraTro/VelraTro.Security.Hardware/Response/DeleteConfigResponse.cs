/*
 * Reply to /alg_config_delete; it adds nothing to BaseMqttResponse.
 */
using System.Text.Json.Serialization;

namespace VelraTro.Security.Hardware.SophGo.Response
{
    public class DeleteConfigResponse : BaseMqttResponse
    {
    }
}
