/*
 * Empty 16-byte native C++ class layout with no managed fields.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Alrinor.Sprout.Geomatics.P3dr
{
    [StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass]
    internal struct Vector2d { }
}
