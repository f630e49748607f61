/*
 * Declares a 16-byte native C++ type with no managed fields.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace CVT.API;

[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct BaseC
{
}
