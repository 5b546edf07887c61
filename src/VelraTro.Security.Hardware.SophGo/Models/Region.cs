/*
 * Describes one alarm region as a polygon of System.Drawing.Point vertices with integer
 * coordinates, an integer region type and a string region id.
 */
using VelraTro.Model;
using System.Collections.Generic;
using System.Drawing;

namespace VelraTro.Security.Hardware.SophGo.Models
{
    public class Region : IEntity
    {
        /// <summary>
        /// 报警区域
        /// </summary>
        public IEnumerable<Point> Points { get; set; }

        /// <summary>
        /// 报警区域类型
        /// </summary>
        public int RegType { get; set; }

        /// <summary>
        /// 报警区域ID
        /// </summary>
        public string RegionId { get; set; }
    }
}
