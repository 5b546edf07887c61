/*
 * Holds one media list entry: name, status, stream URL, a SIP channel id and a subscription group.
 */
using VelraTro.Model;

namespace VelraTro.Security.Hardware.SophGo.Models
{
    public class MediaListItem : IEntity
    {
        public string MediaName { get; set; }

        /// <summary>
        /// MediaStatus reuses the AlgStatus type used for algorithm tasks.
        /// </summary>
        public AlgStatus MediaStatus { get; set; }

        public string MediaUrl { get; set; }

        /// <summary>
        /// A节点ID
        /// </summary>
        public string SipBChannelId { get; set; }

        /// <summary>
        /// 订阅分组
        /// </summary>
        public string SubId { get; set; }
    }
}
