/*
 * Empty 28-byte native C++ class layout with no managed fields.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace cv
{
    [StructLayout(LayoutKind.Sequential, Size = 28), NativeCppClass]
    internal struct KeyPoint { }
}
