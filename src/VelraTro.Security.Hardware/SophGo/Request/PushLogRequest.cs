/*
 * Carries a log text pushed by a board, along with EventType.
 */
namespace VelraTro.Security.Hardware.SophGo.Request
{
    public class PushLogRequest : BaseMqttPushRequest
    {
        public string Content { get; set; }
    }
}
