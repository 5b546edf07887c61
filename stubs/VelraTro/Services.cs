// Stand-in for the VelraTro.Security platform: the base of the bus subscribers.
using DotNetCore.CAP;
using VelraTro.Model;

namespace VelraTro.Services
{
    public abstract class BaseSubscriberService : ICapSubscribe, IDependency
    {
        protected BaseSubscriberService(IServiceProvider provider)
        {
        }
    }
}
