/*
 * Empty 304-byte native C++ class layout, flagged as an unsafe value type.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Alrinor.Sprout.Geomatics.Imaging
{
    [StructLayout(LayoutKind.Sequential, Size = 304), NativeCppClass, UnsafeValueType]
    internal struct RemotePointFeatureSource { }
}
