/*
 * Queries network settings through the v2 event /app_network_query_v2.
 */
namespace VelraTro.Security.Hardware.SophGo.Request
{
    public class FetchDeviceNetworkRequest : BaseMqttSetRequest
    {
        public override string Event => "/app_network_query_v2";
    }
}
