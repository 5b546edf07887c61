/*
 * Applies network settings through the non-v2 event, with a single DNS string and unpinned keys,
 * unlike SetDeviceNetworkRequest.
 */
namespace VelraTro.Security.Hardware.SophGo.Request
{
    public class SetNetworkRequest : BaseMqttSetRequest
    {
        public override string Event => "/app_network_apply";

        public virtual string Ipaddr { get; set; }

        public virtual string Mask { get; set; }

        public virtual string Gateway { get; set; }

        public virtual string Dns { get; set; }
    }
}
