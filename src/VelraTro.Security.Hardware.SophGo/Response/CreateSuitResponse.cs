/*
 * Reply to /alg_suit_create, carrying the created suit's SuitId.
 */
using System.Text.Json.Serialization;

namespace VelraTro.Security.Hardware.SophGo.Response
{
    public class CreateSuitResponse : BaseMqttResponse
    {
        /// <summary>
        ///     套餐ID
        /// </summary>
        public int SuitId { get; set; }
    }
}
