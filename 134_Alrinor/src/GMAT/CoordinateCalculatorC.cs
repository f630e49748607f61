/*
 * Two native C++ class value types: CoordinateCalculatorC is 216 bytes and TransformerC is 96. In
 * each, Size reserves the bytes around a single private long field.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace GMAT
{
    [StructLayout(LayoutKind.Sequential, Size = 216)]
    [NativeCppClass]
    internal struct CoordinateCalculatorC
    {
        private long storage;
    }
}

namespace GMAT.CVT
{
    [StructLayout(LayoutKind.Sequential, Size = 96)]
    [NativeCppClass]
    internal struct TransformerC
    {
        private long storage;
    }
}
