/*
 * Holds per-task user settings: an integer method list, staff timing and count values, a
 * repeat-alarm interval, and hand-raise detection settings made of an angle threshold and a
 * double-raise flag.
 */
using VelraTro.Model;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace VelraTro.Security.Hardware.SophGo.Models
{
    public class TaskUserData : IEntity
    {
        /// <summary>
        /// MethodConfig has no JSON attributes, unlike every other property here, so its key
        /// follows the serializer's own naming rather than a fixed snake_case name.
        /// </summary>
        public IEnumerable<int> MethodConfig { get; set; }

        [JsonProperty("staff_sec")]
        [JsonPropertyName("staff_sec")]
        public int StaffSec { get; set; }

        [JsonProperty("staff_number")]
        [JsonPropertyName("staff_number")]
        public int StaffNumber { get; set; }

        [JsonProperty("staff_repeat_alarm_sec")]
        [JsonPropertyName("staff_repeat_alarm_sec")]
        public int StaffRepeatAlarmSec { get; set; }

        /// <summary>
        /// 举手检测阈值
        /// </summary>
        [JsonProperty("hand_up_angle_threshold")]
        [JsonPropertyName("hand_up_angle_threshold")]
        public int HandUpAngleThreshold { get; set; }

        /// <summary>
        /// 路段检测时间由5秒延长到15秒
        /// </summary>
        [JsonProperty("hand_up_double_raise")]
        [JsonPropertyName("hand_up_double_raise")]
        public bool HandUpDoubleRaise { get; set; }
    }
}
