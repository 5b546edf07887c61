/*
 * Extends MediaListItem with the RTSP and GB transport flags and a description, on top of the list
 * entry's fields.
 */
namespace VelraTro.Security.Hardware.SophGo.Models
{
    public class MediaInfo : MediaListItem
    {
        public bool RtspTransport { get; set; }

        public bool GBTransport { get; set; }

        public string MediaDesc { get; set; }
    }
}
