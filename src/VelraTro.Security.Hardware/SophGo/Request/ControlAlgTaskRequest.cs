/*
 * Sends an integer control command for the algorithm task named by AlgTaskSession, on event
 * /alg_task_control.
 */
namespace VelraTro.Security.Hardware.SophGo.Request
{
    public class ControlAlgTaskRequest : BaseMqttSetRequest
    {
        public override string Event => "/alg_task_control";
        public string AlgTaskSession { get; set; }
        public int ControlCommand { get; set; }
    }
}
