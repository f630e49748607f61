/*
 * A 48-byte native C++ class value type, aligned by one double field.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace GMAT
{
    [StructLayout(LayoutKind.Sequential, Size = 48)]
    [NativeCppClass]
    internal struct InstrumentErrorsT
    {
        private double storage;
    }
}
