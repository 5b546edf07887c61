/*
 * Configures the algorithm task named by AlgTaskSession: its media, algorithms, schedule,
 * template, alarm settings and rule properties. No key is pinned, so names follow the serializer's
 * naming settings.
 */
using System.Collections.Generic;
using VelraTro.Security.Hardware.SophGo.Models;

namespace VelraTro.Security.Hardware.SophGo.Request
{
    public class SetAlgTaskConfigRequest : BaseMqttSetRequest
    {
        public override string Event => "/alg_task_config";
        public string AlgTaskSession { get; set; }
        public string TaskDesc { get; set; }
        /// <summary>
        /// AlgInfo is a plain list of integers, not AlgTaskAlgo objects.
        /// </summary>
        public IEnumerable<int> AlgInfo { get; set; }
        public string MediaName { get; set; }
        public string MetadataUrl { get; set; }
        public int ScheduleId { get; set; }
        public string Template { get; set; }
        public string GB28181Channel { get; set; }
        public int AlarmProtocol { get; set; }
        public int AlarmBody { get; set; }
        public bool Restart { get; set; }
        public IEnumerable<TaskRuleProperty> RuleProperty { get; set; }
        public TaskUserData UserData { get; set; }
    }
}
