/*
 * Adds a VideoId string to BaseResponse, not to BaseMqttResponse.
 */
namespace VelraTro.Security.Hardware.SophGo.Response
{
    public class UploadVideoResponse : BaseResponse
    {
        public string VideoId { get; set; }
    }
}
