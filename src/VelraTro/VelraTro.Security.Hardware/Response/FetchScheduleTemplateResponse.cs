/*
 * Reply to /alg_schedule_fetch; the schedule templates come as the typed content of Result.
 */
using VelraTro.Security.Hardware.SophGo.Models;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace VelraTro.Security.Hardware.SophGo.Response
{
    public class FetchScheduleTemplateResponse : BaseMqttResponse<IEnumerable<ScheduleTemplate>>
    {
    }
}
