/*
 * Adds a settable, overridable EventType string to the board's IP and id.
 */
namespace VelraTro.Security.Hardware.SophGo.Request
{
    public class BaseMqttPushRequest : BasePushRequest
    {
        public virtual string EventType { get; set; }
    }
}
