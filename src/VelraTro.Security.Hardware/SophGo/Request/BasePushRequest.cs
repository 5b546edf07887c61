/*
 * Base for pushed messages, carrying the board's IP address and id.
 */
using VelraTro.Model;

namespace VelraTro.Security.Hardware.SophGo.Request
{
    public abstract class BasePushRequest : IRequest
    {
        public virtual string BoardIp { get; set; }
        public virtual string BoardId { get; set; }
    }
}
