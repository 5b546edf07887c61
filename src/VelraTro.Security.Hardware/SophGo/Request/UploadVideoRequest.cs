/*
 * Pushed request naming a task session, channel ids and a unique id, plus board IP and id.
 */
namespace VelraTro.Security.Hardware.SophGo.Request
{
    public class UploadVideoRequest : BasePushRequest
    {
        public string TaskSession { get; set; }
        public string GBDeviceId { get; set; }
        public string GBTaskChnId { get; set; }
        public string UniqueId { get; set; }
    }
}
