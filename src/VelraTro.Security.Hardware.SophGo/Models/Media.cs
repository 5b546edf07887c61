/*
 * Describes one media stream: name, description, pixel width and height, stream URL, GB28181
 * parameters as MediaParameter entries, and transport flags.
 */
using VelraTro.Model;
using System.Collections.Generic;

namespace VelraTro.Security.Hardware.SophGo.Models
{
    public class Media : IEntity
    {
        /// <summary>
        /// GBTransport and RtspTransport are separate flags, so both may be true at once.
        /// </summary>
        public bool GBTransport { get; set; }

        public string MediaDesc { get; set; }

        public int MediaWidth { get; set; }

        public int MediaHeight { get; set; }

        public string MediaName { get; set; }

        /// <summary>
        /// 视频流URL
        /// </summary>
        public string MediaUrl { get; set; }

        /// <summary>
        /// 主要用于GB28181里面的value属性
        /// </summary>
        public IEnumerable<MediaParameter> Params { get; set; }

        public bool RtspTransport { get; set; }
    }
}
