/*
 * Empty 160-byte native C++ class layout, flagged as an unsafe value type.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Alrinor.Sprout.Geomatics.Imaging
{
    [StructLayout(LayoutKind.Sequential, Size = 160), NativeCppClass, UnsafeValueType]
    internal struct RemotePointImageSource { }
}
