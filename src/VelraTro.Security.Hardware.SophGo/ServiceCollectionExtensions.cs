using VelraTro.Model;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;

namespace Microsoft.Extensions.DependencyInjection
{
    [ExcludeFromCodeCoverage]
    public static class ServiceCollectionExtensions
    {
        private static Assembly? _thisAssembly;
        private static Assembly ThisAssembly
        {
            get
            {
                if (_thisAssembly == null)
                {
                    _thisAssembly = typeof(VelraTro.Security.Hardware.SophGo.ThisAssembly).Assembly;
                }

                return _thisAssembly;
            }
        }

        private static IEnumerable<Type> ThisTypes()
            => ThisAssembly.ExportedTypes.Where(t => t.IsClass && !t.IsAbstract && t.Implemented<IDependency>());
    }
}
