/*
 * Holds the rule behind an alarm: its point list, a numeric type and an identifier string.
 */
using System.Collections.Generic;
using VelraTro.Model;
using System;
using System.Drawing;

namespace VelraTro.Security.Hardware.SophGo.Models
{
    public class AlarmRule : IEntity
    {
        public IEnumerable<Point> Points { get; set; }
        public int Type { get; set; }
        public string RuleId { get; set; }
    }
}
