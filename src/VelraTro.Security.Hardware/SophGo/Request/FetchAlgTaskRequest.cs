/*
 * Requests the board's algorithm tasks, carrying nothing beyond BoardId.
 */
namespace VelraTro.Security.Hardware.SophGo.Request
{
    public class FetchAlgTaskRequest : BaseMqttSetRequest
    {
        public override string Event => "/alg_task_fetch";
    }
}
