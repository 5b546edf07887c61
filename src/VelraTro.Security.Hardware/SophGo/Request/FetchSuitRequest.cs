/*
 * Requests the board's suits via /alg_suit_fetch, carrying nothing beyond BoardId.
 */
namespace VelraTro.Security.Hardware.SophGo.Request
{
    public class FetchSuitRequest : BaseMqttSetRequest
    {
        public override string Event => "/alg_suit_fetch";
    }
}
