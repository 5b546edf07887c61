/*
 * Configures the media source named by MediaName with its URL, description, transport flags, sub
 * id and parameter list; keys follow the serializer's naming settings.
 */
using System.Collections.Generic;
using VelraTro.Security.Hardware.SophGo.Models;

namespace VelraTro.Security.Hardware.SophGo.Request
{
    public class SetMediaConfigRequest : BaseMqttSetRequest
    {
        public override string Event => "/alg_media_config";
        public string MediaName { get; set; }
        public string MediaUrl { get; set; }
        public string MediaDesc { get; set; }
        public bool RtspTransport { get; set; }
        public bool GBTransport { get; set; }
        public string SubId { get; set; }
        public IEnumerable<MediaParameter> Params { get; set; }
    }
}
