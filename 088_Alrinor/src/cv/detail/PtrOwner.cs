/*
 * Empty 16-byte native C++ class layout with no managed fields.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace cv.detail
{
    [StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass]
    internal struct PtrOwner { }
}
