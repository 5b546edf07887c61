/*
 * Gives a code and description; the generic subclass adds a typed Content, so both read code and
 * text alike.
 */
using VelraTro.Model;

namespace VelraTro.Security.Hardware.SophGo.Response
{
    public class ResponseResult : IEntity
    {
        public int Code { get; set; }
        public string Desc { get; set; }
    }

    public class ResponseResult<TContent> : ResponseResult
    {
        public TContent Content { get; set; }
    }
}
