/*
 * Reply to /alg_ability_fetch. Unlike the generic fetch replies, its list is a property here, not
 * the content of Result.
 */
using VelraTro.Security.Hardware.SophGo.Models;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace VelraTro.Security.Hardware.SophGo.Response
{
    public class FetchAbilityResponse : BaseMqttResponse
    {
        /// <summary>
        ///     能力集数组
        /// </summary>
        public IEnumerable<AbilityItem> Ability { get; set; }
    }
}
