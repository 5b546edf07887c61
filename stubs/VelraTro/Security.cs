// Stand-in for the VelraTro.Security platform: the hardware services, the record store (in memory here),
// the device subscription host and the device hub that the plug-in builds on.
using Microsoft.AspNetCore.SignalR;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using System.Collections.Concurrent;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization;
using VelraTro.Model;
using VelraTro.Security.ModelBinding;
using VelraTro.Security.Model;

namespace VelraTro.Security
{
    [AttributeUsage(AttributeTargets.Class)]
    public class HardwareProducerAttribute : Attribute
    {
        public HardwareProducerAttribute(string code)
        {
            Code = code;
        }

        public string Code { get; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class HardwareVersionAttribute : Attribute
    {
        public HardwareVersionAttribute(string version)
        {
            Version = version;
        }

        public string Version { get; }
    }

    public interface IHardwareService
    {
        Task<object> ExecuteAsync<TModel>(string dataType, TModel model, CancellationToken cancellationToken = default);
    }

    public static class HardwareServiceExtensions
    {
        public static IHardwareService GetHardwareService(this IServiceProvider provider, DeviceModel device)
            => provider.GetServices<IHardwareService>()
                       .First(s => s.GetType().GetCustomAttribute<HardwareProducerAttribute>()?.Code == device.ProducerCode);

        // 按服务类型上的 [HardwareProducer] 取同一厂商的 AI 硬件服务
        internal static IHardwareService GetHardwareService(this IServiceProvider provider, Type producer)
            => provider.GetHardwareService(new DeviceModel
            {
                DeviceType = DeviceType.AI,
                ProducerCode = producer.GetCustomAttribute<HardwareProducerAttribute>()!.Code
            });
    }

    public interface IModelBinderFactory
    {
        ComplexTypeModelBinder GetComplexTypeModelBinder(ParameterInfo parameterInfo);
    }

    public abstract class ModelBinderFactory : IModelBinderFactory
    {
        public abstract ComplexTypeModelBinder GetComplexTypeModelBinder(ParameterInfo parameterInfo);
    }

    public interface IAIHandle
    {
        Task<IEnumerable<AIListItem>> GetAsync(string channel, string imageMd5, CancellationToken cancellationToken = default);

        Task<bool> SaveAsync(string dataType, object model, CancellationToken cancellationToken = default);
    }

    public class MemoryAIHandle : IAIHandle
    {
        private static readonly JsonSerializerOptions LogOptions = new() { Converters = { new JsonStringEnumConverter() } };
        private readonly ILogger _logger;

        public MemoryAIHandle(ILogger<MemoryAIHandle> logger)
        {
            _logger = logger;
        }

        public ConcurrentQueue<(string DataType, object Model)> Records { get; } = new();

        public Task<IEnumerable<AIListItem>> GetAsync(string channel, string imageMd5, CancellationToken cancellationToken = default)
            => Task.FromResult(Records.Select(r => r.Model).OfType<AIListItem>()
                                      .Where(a => a.Channel == channel && a.ImageMD5 == imageMd5).ToList().AsEnumerable());

        public Task<bool> SaveAsync(string dataType, object model, CancellationToken cancellationToken = default)
        {
            Records.Enqueue((dataType, model));
            _logger.LogInformation("[{DataType}] {Record}", dataType, JsonSerializer.Serialize(model, LogOptions));
            return Task.FromResult(true);
        }
    }

    public abstract class AIServiceBase : IHardwareService, IDependency
    {
        private readonly IAIHandle _handle;

        protected AIServiceBase(IAIHandle handle, ILoggerFactory loggerFactory)
        {
            _handle = handle;
        }

        protected abstract IModelBinderFactory GetModelBinderFactory();

        public object Bind(ParameterInfo parameterInfo, byte[] buffer)
            => GetModelBinderFactory().GetComplexTypeModelBinder(parameterInfo).Bind(buffer);

        public async Task<object> ExecuteAsync<TModel>(string dataType, TModel model, CancellationToken cancellationToken = default)
            => await _handle.SaveAsync(dataType, model!, cancellationToken);
    }

    public abstract class AISubscribeServiceBase : IHostedService, IDependency
    {
        private readonly IServiceProvider _provider;

        protected AISubscribeServiceBase(IServiceProvider provider)
        {
            _provider = provider;
        }

        protected abstract Task SubscribeDeviceAsync(string channel, CancellationToken cancellationToken = default);

        protected async Task<bool> SetDeviceOnlineAsync(DeviceOnlineRequest model)
        {
            return (await _provider.GetHardwareService(GetType()).ExecuteAsync("SetDeviceOnline", model)).ChangeType<bool>();
        }

        public Task StartAsync(CancellationToken cancellationToken) => SubscribeDeviceAsync(string.Empty, cancellationToken);

        public Task StopAsync(CancellationToken cancellationToken) => Task.CompletedTask;
    }

    public class DeviceHub : Hub
    {
    }

    public interface IAISubscriberService
    {
    }
}
