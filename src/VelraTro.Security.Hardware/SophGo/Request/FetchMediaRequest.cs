/*
 * Requests the board's media list, carrying nothing beyond BoardId.
 */
namespace VelraTro.Security.Hardware.SophGo.Request
{
    public class FetchMediaRequest : BaseMqttSetRequest
    {
        public override string Event => "/alg_media_fetch";
    }
}
