/*
 * Declares an 88-byte native C++ value type with no managed fields.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace SnakeGrid;

[StructLayout(LayoutKind.Sequential, Size = 88)]
[UnsafeValueType]
[NativeCppClass]
internal struct C_exception
{
}
