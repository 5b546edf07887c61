/*
 * Sends an UpgradeInfo object to the board on event /app_upgrade_cmd.
 */
using VelraTro.Security.Hardware.SophGo.Models;

namespace VelraTro.Security.Hardware.SophGo.Request
{
    public class UpgradeRequest : BaseMqttSetRequest
    {
        public override string Event => "/app_upgrade_cmd";
        public UpgradeInfo Upgrade { get; set; }
    }
}
