/*
 * Requests a snapshot for the algorithm task named by AlgTaskSession.
 */
namespace VelraTro.Security.Hardware.SophGo.Request
{
    public class FetchAlgTaskSnapshotRequest : BaseMqttSetRequest
    {
        public override string Event => "/alg_task_snap";

        public string AlgTaskSession { get; set; }
    }
}
