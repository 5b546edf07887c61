using VelraTro.Model;
using System.Collections.Generic;
using System.Drawing;

namespace VelraTro.Security.Hardware.SophGo.Models
{
    /// <summary>
    /// Points trace the rule polygon in integer System.Drawing.Point coordinates. RuleType and
    /// RuleTypeName are set independently of each other.
    /// </summary>
    public class TaskRuleProperty : IEntity
    {
        /// <summary>
        /// 规则ID
        /// </summary>
        public string RuleId { get; set; }

        /// <summary>
        /// 规则类型
        /// </summary>
        public int RuleType { get; set; }

        /// <summary>
        /// 规则类型指名称
        /// </summary>
        public string RuleTypeName { get; set; }

        /// <summary>
        /// 规则对应的算法
        /// </summary>
        public IEnumerable<AlgTaskAlgo> Algo { get; set; }

        /// <summary>
        /// 绘制多边形点坐标集合
        /// </summary>
        public IEnumerable<Point> Points { get; set; }
    }
}
