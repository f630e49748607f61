/*
 * Empty 352-byte native C++ class layout, flagged as unsafe value type.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace cv
{
    [StructLayout(LayoutKind.Sequential, Size = 352), NativeCppClass, UnsafeValueType]
    internal struct MatExpr { }
}
