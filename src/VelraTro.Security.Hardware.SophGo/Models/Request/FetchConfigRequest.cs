/*
 * Adds no body fields of its own and targets the /alg_config_fetch event through the overridden
 * Event property.
 */
using VelraTro.Security.Hardware.SophGo.Request;

namespace VelraTro.Security.Hardware.SophGo.Models.Request
{
    public class FetchConfigRequest : BaseMqttSetRequest
    {
        public override string Event => "/alg_config_fetch";
    }
}
