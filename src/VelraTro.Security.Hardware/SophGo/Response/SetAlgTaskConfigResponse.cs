/*
 * Adds the AlgTaskSession string to what BaseMqttResponse defines.
 */
namespace VelraTro.Security.Hardware.SophGo.Response
{
    public class SetAlgTaskConfigResponse : BaseMqttResponse
    {
        public string AlgTaskSession { get; set; }
    }
}
