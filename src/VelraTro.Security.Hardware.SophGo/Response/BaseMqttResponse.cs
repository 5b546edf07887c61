using Newtonsoft.Json;
using System.Text.Json.Serialization;

namespace VelraTro.Security.Hardware.SophGo.Response
{
    /// <summary>
    /// Shared envelope for controller replies. The subscriber reads Event, BoardId and BoardIp from
    /// the raw JSON before choosing which subclass to deserialize.
    /// </summary>
    public abstract class BaseMqttResponse : BaseResponse, IReplyResponse
    {
        /// <summary>
        /// 设备IP
        /// </summary>
        public virtual string BoardIp { get; set; }

        /// <summary>
        /// 通道号
        /// </summary>
        public virtual string BoardId { get; set; }

        /// <summary>
        /// 事件名称
        /// </summary>
        public virtual string Event { get; set; }
    }

    /// <summary>
    /// Same envelope for replies whose Result carries a typed TContent payload.
    /// </summary>
    public abstract class BaseMqttResponse<TContent> : BaseResponse<TContent>, IReplyResponse
    {
        /// <summary>
        /// 设备IP
        /// </summary>
        public virtual string BoardIp { get; set; }

        /// <summary>
        /// 通道号
        /// </summary>
        public virtual string BoardId { get; set; }

        /// <summary>
        /// 事件名称
        /// </summary>
        public virtual string Event { get; set; }
    }
}
