/*
 * Carries one algorithm task's state as plain properties: a task session string, two integer alarm
 * settings, an integer list in AlgInfo and an AlgStatus value.
 */
using VelraTro.Model;
using System.Collections.Generic;

namespace VelraTro.Security.Hardware.SophGo.Models
{
    public class BaseAlgTaskItem : IEntity
    {
        /// <summary>
        /// 算法任务ID
        /// </summary>
        public string AlgTaskSession { get; set; }

        public int AlarmBody { get; set; }

        public int AlarmProtocol { get; set; }

        public IEnumerable<int> AlgInfo { get; set; }

        public AlgStatus AlgTaskStatus { get; set; }
    }
}
