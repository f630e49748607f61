/*
 * A 176-byte native C++ class value type, aligned by one long field.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace GMAT
{
    [StructLayout(LayoutKind.Sequential, Size = 176)]
    [NativeCppClass]
    internal struct StationDataT
    {
        private long storage;
    }
}
