/*
 * Adapts AIServiceBase for the SophGo hardware by passing the handle and logger factory to the
 * base class. It supplies the model binder factory by looking it up in the service provider each
 * time it is asked, rather than keeping a reference to it.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using System;

namespace VelraTro.Security.Hardware.SophGo
{
    [HardwareProducer("SophGo")]
    [HardwareVersion("1.0.65")]
    public class AIService : AIServiceBase
    {
        private readonly IAIHandle _handle;
        private readonly IServiceProvider _provider;
        private readonly ILogger _logger;

        public AIService(IAIHandle handle, ILoggerFactory loggerFactory, IServiceProvider provider)
            : base(handle, loggerFactory)
        {
            _logger = loggerFactory.CreateLogger<AIService>();
            _provider = provider;
            _handle = handle;
        }

        protected override IModelBinderFactory GetModelBinderFactory()
        {
            // GetService returns null when no Abstractions.IModelBinderFactory is registered, and
            // the base class then receives null.
            return _provider.GetService<Abstractions.IModelBinderFactory>();
        }
    }
}
