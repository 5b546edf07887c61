/*
 * Holds log text lines in Content plus an integer Total, with no JSON key attributes on either.
 */
using VelraTro.Model;
using System.Collections.Generic;

namespace VelraTro.Security.Hardware.SophGo.Models
{
    public class LogData : IEntity
    {
        public IEnumerable<string> Content { get; set; }

        public int Total { get; set; }
    }
}
