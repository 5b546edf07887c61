// Stand-in for the VelraTro.Security platform: the marker interfaces of its models and services.
namespace VelraTro.Model
{
    public interface IEntity
    {
    }

    public interface IRequest : IEntity
    {
    }

    public interface IResponse : IEntity
    {
    }

    public interface IDependency
    {
    }

    public static class TypeExtensions
    {
        public static bool Implemented<T>(this Type type) => typeof(T).IsAssignableFrom(type);
    }
}
