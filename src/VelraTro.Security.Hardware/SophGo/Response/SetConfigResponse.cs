/*
 * Adds no members to BaseMqttResponse; it serves as a distinct type.
 */
namespace VelraTro.Security.Hardware.SophGo.Response
{
    public class SetConfigResponse : BaseMqttResponse
    {
    }
}
