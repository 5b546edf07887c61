/*
 * An entity type that declares no properties of its own.
 */
using VelraTro.Model;

namespace VelraTro.Security.Hardware.SophGo.Models
{
    public class AbilityPolicy : IEntity
    {
    }
}
