/*
 * Wraps a typed Info payload together with its MsgType string.
 */
using VelraTro.Model;

namespace VelraTro.Security.Hardware.SophGo.Request
{
    public class ReceiveHttpRequest<TInfo> : IRequest
    {
        public TInfo Info { get; set; }
        public string MsgType { get; set; }
    }
}
