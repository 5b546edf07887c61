/*
 * Splits a raw message into an event name and a body. The bytes before the first zero byte are
 * decoded as the event text. The bytes after it are read as text and then decoded from Base64.
 */
using VelraTro.Security.ModelBinding;
using Microsoft.Extensions.Logging;
using System;
using System.Linq;
using System.Reflection;
using System.Text;

namespace VelraTro.Security.Hardware.SophGo.ModelBinding
{
    public class ComplexTypeModelBinder : VelraTro.Security.ModelBinding.ComplexTypeModelBinder
    {
        private readonly ILogger _logger;

        public ComplexTypeModelBinder(ParameterInfo parameterInfo, IContentSerializer contentSerializer, ILoggerFactory loggerFactory)
            : base(parameterInfo, contentSerializer)
        {
            _logger = loggerFactory.CreateLogger<ComplexTypeModelBinder>();
        }

        public override (string Event, byte[] Body) ConvertStream(byte[] buffer, Encoding encoding)
        {
            // The first zero byte is the separator, and any later zero bytes stay in the body. For
            // example, "/evt", 0, "e30=" gives Event "/evt" and Body holding the bytes of "{}".
            var i = Array.IndexOf(buffer, (byte)0);
            var evt = encoding.GetString(buffer, 0, i);

            var body = buffer.Skip(i + 1).ToArray();

            // If the body text is not valid Base64, the error is logged and the undecoded bytes
            // after the separator are returned instead.
            try
            {
                // JSON是Base64格式的字符串，需要先解码
                body = Convert.FromBase64String(encoding.GetString(body));
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, ex.Message);
            }

            return (evt, body);
        }
    }
}
