/*
 * Empty, sequential 32-byte value type marked as a native C++ class.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Alrinor.Sprout.Geomatics.Imaging.Native
{
    [StructLayout(LayoutKind.Sequential, Size = 32), NativeCppClass]
    internal unsafe struct HnswDescriptorMatcher { }
}
