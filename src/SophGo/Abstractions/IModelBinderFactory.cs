/*
 * Gives the SophGo package its own binder factory type, adding no members.
 */
namespace VelraTro.Security.Hardware.SophGo.Abstractions
{
    public interface IModelBinderFactory : VelraTro.Security.IModelBinderFactory
    {
    }
}
