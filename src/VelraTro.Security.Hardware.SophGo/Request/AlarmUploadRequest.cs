using VelraTro.Security.Model;
using System.Text.Json.Serialization;

namespace VelraTro.Security.Hardware.SophGo.Request
{
    public class AlarmUploadRequest : AIListItem
    {
        [JsonPropertyName("path")]
        public override string ImageUrl { get; set; }

        [JsonPropertyName("width")]
        public override int ImageWidth { get; set; }

        [JsonPropertyName("height")]
        public override int ImageHeight { get; set; }

        [JsonPropertyName("boardId")]
        public override string Channel { get; set; }

        [JsonPropertyName("fileName")]
        public override string ImageMD5 { get; set; }

        [JsonPropertyName("labelOptions")]
        public virtual AIListItem AiListItem { get; set; }
    }
}
