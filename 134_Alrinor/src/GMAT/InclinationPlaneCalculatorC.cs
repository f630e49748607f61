/*
 * A 72-byte native C++ class value type; Size reserves the bytes beyond its single long field.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace GMAT
{
    [StructLayout(LayoutKind.Sequential, Size = 72)]
    [NativeCppClass]
    internal struct InclinationPlaneCalculatorC
    {
        private long storage;
    }
}
