/*
 * Requests schedule templates via /alg_schedule_fetch, carrying nothing beyond BoardId.
 */
namespace VelraTro.Security.Hardware.SophGo.Request
{
    public class FetchScheduleTemplateRequest : BaseMqttSetRequest
    {
        public override string Event => "/alg_schedule_fetch";
    }
}
