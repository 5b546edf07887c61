// Stand-in for the VelraTro.Security platform: its message bus, here in-process. Each publish awaits
// every [CapSubscribe(name)] method of the registered ICapSubscribe services.
using DotNetCore.CAP;
using Microsoft.Extensions.DependencyInjection;
using System.Reflection;
using VelraTro.Security;

namespace VelraTro.CAP
{
    public interface ICapPublisher
    {
        Task PublishAsync(string name, object value, CancellationToken cancellationToken = default);
    }

    public class CapPublisher : ICapPublisher
    {
        private readonly IServiceProvider _provider;

        public CapPublisher(IServiceProvider provider)
        {
            _provider = provider;
        }

        public async Task PublishAsync(string name, object value, CancellationToken cancellationToken = default)
        {
            foreach (var subscriber in _provider.GetServices<ICapSubscribe>())
            {
                var methods = subscriber.GetType().GetMethods()
                    .Where(m => m.GetCustomAttribute<CapSubscribeAttribute>()?.Name == name);

                foreach (var method in methods)
                {
                    var parameter = method.GetParameters()[0];
                    var argument = value is byte[] frame ? Bind(subscriber, parameter, frame) : value;
                    await (Task)method.Invoke(subscriber, [argument, cancellationToken])!;
                }
            }
        }

        // 设备帧由订阅者所属厂商的硬件服务绑定
        private object Bind(ICapSubscribe subscriber, ParameterInfo parameter, byte[] frame)
            => ((AIServiceBase)_provider.GetHardwareService(subscriber.GetType())).Bind(parameter, frame);
    }
}
