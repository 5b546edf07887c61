/*
 * Extends the shared model binder factory so that complex-type parameters are bound by the SophGo
 * ModelBinding.ComplexTypeModelBinder. That binder is given the content serializer from the
 * service provider and the stored logger factory. The class also implements
 * Abstractions.IModelBinderFactory, which is the interface AIService asks for.
 */
using VelraTro.Security.ModelBinding;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using System;
using System.Reflection;

namespace VelraTro.Security.Hardware.SophGo
{
    internal class ModelBinderFactory : VelraTro.Security.ModelBinderFactory, Abstractions.IModelBinderFactory
    {
        private readonly IServiceProvider _provider;
        private readonly ILoggerFactory _loggerFactory;

        public ModelBinderFactory(IServiceProvider provider, ILoggerFactory loggerFactory) : base()
        {
            _provider = provider;
            _loggerFactory = loggerFactory;
        }

        public override ComplexTypeModelBinder GetComplexTypeModelBinder(ParameterInfo parameterInfo)
        {
            // The serializer is looked up again for each parameter, and it is null when none is
            // registered.
            var serializer = _provider.GetService<Abstractions.IContentSerializer>();
            // The SophGo binder must derive from the shared ComplexTypeModelBinder to satisfy this
            // return type.
            return new ModelBinding.ComplexTypeModelBinder(parameterInfo, serializer, _loggerFactory);
        }
    }
}
