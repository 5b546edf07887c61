/*
 * Alarm payload deserialized with System.Text.Json names. The device's path, boardId and fileName
 * keys land in ImageUrl, Channel and ImageMD5. PushAlarmAsync converts it to an AIListItem.
 */
using VelraTro.Security.Model;
using System.Text.Json.Serialization;

namespace VelraTro.Security.Hardware.SophGo.Request
{
    public partial class AlarmUploadRequest
    {
        [JsonPropertyName("path")]
        public virtual string ImageUrl { get; set; }

        [JsonPropertyName("width")]
        public virtual int ImageWidth { get; set; }

        [JsonPropertyName("height")]
        public virtual int ImageHeight { get; set; }

        [JsonPropertyName("boardId")]
        public virtual string Channel { get; set; }

        [JsonPropertyName("fileName")]
        public virtual string ImageMD5 { get; set; }

        [JsonPropertyName("labelOptions")]
        public virtual AIListItem AiListItem { get; set; }
    }
}
