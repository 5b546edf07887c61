/*
 * Reply to /alg_suit_append, carrying the suit and the algorithm feature IDs beside the inherited
 * board fields and Result.
 */
using VelraTro.Security.Hardware.SophGo.Models;
using System.Text.Json.Serialization;

namespace VelraTro.Security.Hardware.SophGo.Response
{
    public class AppendSuitResponse : BaseMqttResponse
    {
        /// <summary>
        ///     套装的ID
        /// </summary>
        public int SuitId { get; set; }

        /// <summary>
        ///     算法能力的ID
        /// </summary>
        public int FeatureId { get; set; }
    }
}
