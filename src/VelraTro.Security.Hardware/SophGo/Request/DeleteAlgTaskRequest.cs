/*
 * Asks the board to delete the algorithm task named by AlgTaskSession.
 */
namespace VelraTro.Security.Hardware.SophGo.Request
{
    public class DeleteAlgTaskRequest : BaseMqttSetRequest
    {
        public override string Event => "/alg_task_delete";
        public string AlgTaskSession { get; set; }
    }
}
