/*
 * A 688-byte native C++ class value type, aligned by one long field.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace GMAT
{
    [StructLayout(LayoutKind.Sequential, Size = 688)]
    [NativeCppClass]
    internal struct MeasDataCalculatorC
    {
        private long storage;
    }
}
