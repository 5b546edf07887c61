/*
 * Registers this assembly with dependency injection. Each exported concrete class that implements
 * IDependency becomes a singleton, and then the serializer, model binder factory, MQTT factory and
 * client, and AutoMapper are registered.
 */
using Microsoft.Extensions.Configuration;
using MQTTnet;
using VelraTro.Model;
using VelraTro.Security.Hardware.SophGo;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;

namespace Microsoft.Extensions.DependencyInjection
{
    [ExcludeFromCodeCoverage]
    public static class ServiceCollectionExtensions
    {
        /// <summary>
        ///     注册算能驱动
        /// </summary>
        public static IServiceCollection AddSophGo(this IServiceCollection services, IConfiguration configuration)
        {
            foreach (var type in ThisTypes())
            {
                services.AddSingleton(type);
                foreach (var contract in type.GetInterfaces())
                {
                    // Each interface resolves to that same singleton instead of creating a second
                    // one.
                    services.AddSingleton(contract, provider => provider.GetRequiredService(type));
                }
            }

            services.AddSingleton<VelraTro.Security.Hardware.SophGo.Abstractions.IContentSerializer, ContentSerializer>();
            services.AddSingleton<VelraTro.Security.Hardware.SophGo.Abstractions.IModelBinderFactory, ModelBinderFactory>();
            services.AddSingleton<MqttClientFactory>();

            // MQTT 连接参数，未配置的保留构造函数的默认值
            var mqtt = configuration.GetSection("SophGo:MQTT");
            // Only the defaulted parameters of the first constructor are supplied, in declaration
            // order. A same-named key in the MQTT section is converted to the parameter's type, so
            // "10" given for an int parameter becomes 10.
            var options = typeof(MQTTClient).GetConstructors()[0].GetParameters().Where(p => p.HasDefaultValue)
                .Select(p => mqtt[p.Name!] is { } value ? Convert.ChangeType(value, p.ParameterType) : p.DefaultValue!)
                .ToArray();
            // ActivatorUtilities matches these values to constructor parameters and resolves the
            // rest from the container.
            services.AddSingleton<IMQTTClient>(provider => ActivatorUtilities.CreateInstance<MQTTClient>(provider, options));

            services.AddAutoMapper(ThisAssembly);
            return services;
        }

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
