/*
 * Empty 24-byte native C++ class layout with no managed fields.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace std
{
    [StructLayout(LayoutKind.Sequential, Size = 24), NativeCppClass]
    internal struct bad_alloc { }
}
