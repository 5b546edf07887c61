// Stand-in for the VelraTro.Security platform: the base of the plug-ins' AutoMapper profiles.
using AutoMapper;

namespace VelraTro.AutoMapper
{
    public abstract class AutoMapperConfiguration : Profile
    {
        protected AutoMapperConfiguration()
        {
            Configure();
        }

        public abstract void Configure();
    }
}
