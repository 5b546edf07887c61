/*
 * Requests the board's ability list; it carries no fields beyond BoardId.
 */
namespace VelraTro.Security.Hardware.SophGo.Request
{
    public class FetchAbilityRequest : BaseMqttSetRequest
    {
        public override string Event => "/alg_ability_fetch";
    }
}
