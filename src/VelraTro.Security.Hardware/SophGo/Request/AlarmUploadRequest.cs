/*
 * Carries one alarm pushed by a board: ids, raw and labeled images with their local paths, media,
 * task session, time, GPS and the AlarmResult. Being a BasePushRequest, it also holds the sending
 * board's IP and id.
 */
using VelraTro.Security.Hardware.SophGo.Models;
using System;
using System.Text.Json.Serialization;
using Newtonsoft.Json;
using JsonIgnoreAttribute = System.Text.Json.Serialization.JsonIgnoreAttribute;

namespace VelraTro.Security.Hardware.SophGo.Request
{
    public partial class AlarmUploadRequest : BasePushRequest
    {
        public int Id { get; set; }
        public int DataId { get; set; }
        public string AlarmId { get; set; }

        /// <summary>
        /// Image bytes are written as base64 strings by both libraries; when the array is null the
        /// key is omitted from the output by each of them.
        /// </summary>
        [JsonPropertyAttribute(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
        public byte[] ImageData { get; set; }
        public string LocalRawPath { get; set; }

        [JsonPropertyAttribute(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
        public byte[] ImageDataLabeled { get; set; }
        public string LocalLabeledPath { get; set; }
        public Media Media { get; set; }
        public string Summary { get; set; }
        public string TaskSession { get; set; }
        public string TaskDesc { get; set; }
        public string GBDeviceId { get; set; }
        public string GBTaskChnId { get; set; }
        /// <summary>
        /// Time and TimeStamp are separate properties; nothing here derives one from the other, so
        /// both must be filled.
        /// </summary>
        public DateTime Time { get; set; }
        public long TimeStamp { get; set; }
        public string VideoFile { get; set; }
        public Gps GPS { get; set; }
        public AlarmResult Result { get; set; }
        public int Type { get; set; }
        public string UniqueId { get; set; }
    }
}
