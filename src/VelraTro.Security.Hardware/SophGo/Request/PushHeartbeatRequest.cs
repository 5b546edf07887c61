/*
 * Holds a board's status report: platform, temperature, disk, memory, TPU and usage figures, grant
 * code, position and speeds, media list and tasks. It derives from BasePushRequest, so it adds to
 * the board's IP and id but has no Topic or Event.
 */
using VelraTro.Security.Hardware.SophGo.Models;
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;
using Newtonsoft.Json;

namespace VelraTro.Security.Hardware.SophGo.Request
{
    public class PushHeartbeatRequest : BasePushRequest
    {
        /// <summary>
        /// angleCourse, kSpeed and nSpeed are pinned for both libraries; the other properties have
        /// no name attribute and follow the serializer's naming settings.
        /// </summary>
        [JsonPropertyName("angleCourse")]
        [JsonProperty("angleCourse")]
        public double AngleCourse { get; set; }
        public string BoardPlatform { get; set; }
        public string BoardTemp { get; set; }
        public string BoardType { get; set; }
        public string GBClientId { get; set; }
        public int GrantCode { get; set; }
        public string GrantDesc { get; set; }
        public HostDisk HostDisk { get; set; }
        /// <summary>
        /// HostMemory is a bare list of numbers whose positions are not labeled in this type.
        /// </summary>
        public IEnumerable<double> HostMemory { get; set; }
        public string Key { get; set; }

        [JsonPropertyName("kSpeed")]
        [JsonProperty("kSpeed")]
        public double KSpeed { get; set; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public int Malloc { get; set; }
        public IEnumerable<MediaListItem> Medias { get; set; }
        public MemoryInfo Mem { get; set; }

        [JsonPropertyName("nSpeed")]
        [JsonProperty("nSpeed")]
        public double NSpeed { get; set; }
        public int Pid { get; set; }
        public string Se6Ip { get; set; }
        public string Status { get; set; }
        public string System { get; set; }
        public IEnumerable<AlgTask> Tasks { get; set; }
        public DateTime Time { get; set; }
        public IEnumerable<Tpu> Tpu { get; set; }
        public IEnumerable<UsageInfo> Usage { get; set; }
        public string Version { get; set; }
    }
}
