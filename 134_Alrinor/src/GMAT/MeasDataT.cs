/*
 * A 128-byte native C++ class value type, aligned by one double field.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace GMAT
{
    [StructLayout(LayoutKind.Sequential, Size = 128)]
    [NativeCppClass]
    internal struct MeasDataT
    {
        private double storage;
    }
}
