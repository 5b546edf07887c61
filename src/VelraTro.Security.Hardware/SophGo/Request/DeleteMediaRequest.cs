/*
 * Asks the board to delete the media source named by MediaName.
 */
namespace VelraTro.Security.Hardware.SophGo.Request
{
    public class DeleteMediaRequest : BaseMqttSetRequest
    {
        public override string Event => "/alg_media_delete";
        public string MediaName { get; set; }
    }
}
