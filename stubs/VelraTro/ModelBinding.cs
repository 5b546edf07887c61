// Stand-in for the VelraTro.Security platform: the binding of device frames to subscriber parameters.
using System.Reflection;
using System.Text;

namespace VelraTro.Security.ModelBinding
{
    public interface IContentSerializer
    {
        T Deserialize<T>(string value);

        object Deserialize(string value, Type type);

        string Serialize<T>(T value);
    }

    public class ComplexTypeModelBinder
    {
        private readonly ParameterInfo _parameterInfo;
        private readonly IContentSerializer _contentSerializer;

        public ComplexTypeModelBinder(ParameterInfo parameterInfo, IContentSerializer contentSerializer)
        {
            _parameterInfo = parameterInfo;
            _contentSerializer = contentSerializer;
        }

        public virtual (string Event, byte[] Body) ConvertStream(byte[] buffer, Encoding encoding) => (string.Empty, buffer);

        public object Bind(byte[] buffer)
        {
            var (_, body) = ConvertStream(buffer, Encoding.UTF8);
            return _contentSerializer.Deserialize(Encoding.UTF8.GetString(body), _parameterInfo.ParameterType);
        }
    }
}
