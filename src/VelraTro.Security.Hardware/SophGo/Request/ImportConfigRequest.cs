/*
 * Sends a list of ConfigItem entries to the board for import, on event /alg_config_import.
 */
using VelraTro.Security.Hardware.SophGo.Models;
using System.Collections.Generic;

namespace VelraTro.Security.Hardware.SophGo.Request
{
    public class ImportConfigRequest : BaseMqttSetRequest
    {
        public override string Event => "/alg_config_import";

        public IEnumerable<ConfigItem> Config { get; set; }
    }
}
