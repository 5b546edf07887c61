/*
 * Gives the SophGo package its own serializer type, adding nothing to the base.
 */
namespace VelraTro.Security.Hardware.SophGo.Abstractions
{
    public interface IContentSerializer : VelraTro.Security.ModelBinding.IContentSerializer
    {
    }
}
