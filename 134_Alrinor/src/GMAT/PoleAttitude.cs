/*
 * A 40-byte native C++ class value type, aligned by one long field.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace GMAT
{
    [StructLayout(LayoutKind.Sequential, Size = 40)]
    [NativeCppClass]
    internal struct PoleAttitude
    {
        private long storage;
    }
}
