/*
 * Concrete BaseResponse that adds nothing, so it has no board or event fields.
 */
namespace VelraTro.Security.Hardware.SophGo.Response
{
    public class DefaultResponse : BaseResponse
    {
    }
}
