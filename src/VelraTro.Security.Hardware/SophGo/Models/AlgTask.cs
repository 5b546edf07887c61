/*
 * Describes one algorithm task: its session, status, media name, polygon points and algorithm
 * items; the property named AlgItem holds a list of the AlgItem type.
 */
using VelraTro.Model;
using System.Collections.Generic;
using System.Drawing;

namespace VelraTro.Security.Hardware.SophGo.Models
{
    public class AlgTask : IEntity
    {
        public IEnumerable<AlgItem> AlgItem { get; set; }
        public string AlgTaskSession { get; set; }
        public AlgStatus AlgTaskStatus { get; set; }
        public string MediaName { get; set; }
        public IEnumerable<Point> Regions { get; set; }
    }
}
