/*
 * Queries network settings through /app_network_query, the non-v2 event.
 */
namespace VelraTro.Security.Hardware.SophGo.Request
{
    public class QueryNetworkRequest : BaseMqttSetRequest
    {
        public override string Event => "/app_network_query";
    }
}
