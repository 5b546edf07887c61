/*
 * Reply to /alg_schedule_create, carrying the new template's ScheduleId beside the inherited
 * BaseMqttResponse fields.
 */
using System.Text.Json.Serialization;

namespace VelraTro.Security.Hardware.SophGo.Response
{
    public class AddScheduleTemplateResponse : BaseMqttResponse
    {
        /// <summary>
        ///     计划模版的ID
        /// </summary>
        public long ScheduleId { get; set; }
    }
}
