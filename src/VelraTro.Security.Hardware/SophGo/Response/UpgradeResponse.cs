/*
 * Adds no members, so only what BaseMqttResponse defines is read.
 */
namespace VelraTro.Security.Hardware.SophGo.Response
{
    public class UpgradeResponse : BaseMqttResponse
    {
    }
}
