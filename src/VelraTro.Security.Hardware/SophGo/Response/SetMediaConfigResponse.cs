/*
 * Adds the MediaName string to what BaseMqttResponse defines.
 */
namespace VelraTro.Security.Hardware.SophGo.Response
{
    public class SetMediaConfigResponse : BaseMqttResponse
    {
        public string MediaName { get; set; }
    }
}
