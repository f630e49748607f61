/*
 * A 96-byte native C++ class value type; one long field sets its alignment.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace GMAT
{
    [StructLayout(LayoutKind.Sequential, Size = 96)]
    [NativeCppClass]
    internal struct DeviationCalculatorC
    {
        private long storage;
    }
}
