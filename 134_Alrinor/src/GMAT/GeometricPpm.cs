/*
 * A 24-byte native C++ class value type, aligned by one double field.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace GMAT
{
    [StructLayout(LayoutKind.Sequential, Size = 24)]
    [NativeCppClass]
    internal struct GeometricPpm
    {
        private double storage;
    }
}
