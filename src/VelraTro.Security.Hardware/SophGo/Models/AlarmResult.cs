/*
 * Carries the analysis result attached to an alarm: regions, the matched rule, properties and
 * several flags. Its properties have no name attributes, so their JSON keys follow the
 * serializer's naming settings.
 */
using System.Collections.Generic;
using VelraTro.Model;
using System;
using System.Drawing;

namespace VelraTro.Security.Hardware.SophGo.Models
{
    public class AlarmResult : IEntity
    {
        public IEnumerable<Region> AssistantRegions { get; set; }
        public bool Cropped { get; set; }
        public string Description { get; set; }
        public IEnumerable<object> ExtraObjects { get; set; }
        public bool Intrude { get; set; }
        public string RegType { get; set; }
        public IEnumerable<object> Regions { get; set; }
        public string Type { get; set; }
        public IEnumerable<double> RelativeBox { get; set; }
        public IEnumerable<Point> RelativeRegion { get; set; }
        public AlarmRule Rule { get; set; }
        public IEnumerable<AlarmProperty> Properties { get; set; }
        public bool CaptureFace { get; set; }

        /// <summary>
        /// Any JSON key with no matching property lands in Addition on read and is written back as
        /// top-level keys on write, with either library.
        /// </summary>
        [Newtonsoft.Json.JsonExtensionData]
        [System.Text.Json.Serialization.JsonExtensionData]
        public IDictionary<string, object> Addition { get; set; }
    }
}
