/*
 * Reply to /alg_suit_remove; it adds nothing to BaseMqttResponse.
 */
using VelraTro.Security.Hardware.SophGo.Models;
using System.Text.Json.Serialization;

namespace VelraTro.Security.Hardware.SophGo.Response
{
    public class DeleteSuitTemplateResponse : BaseMqttResponse
    {

    }
}
