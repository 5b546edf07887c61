/*
 * Empty type whose Assembly locates this library for registration scanning.
 */
using System.Diagnostics.CodeAnalysis;

namespace VelraTro.Security.Hardware.SophGo;

[ExcludeFromCodeCoverage]
class ThisAssembly
{
}
