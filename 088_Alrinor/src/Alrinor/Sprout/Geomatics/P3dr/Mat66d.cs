/*
 * Empty 288-byte native C++ class layout with no managed fields.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Alrinor.Sprout.Geomatics.P3dr
{
    [StructLayout(LayoutKind.Sequential, Size = 288), NativeCppClass]
    internal struct Mat66d { }
}
