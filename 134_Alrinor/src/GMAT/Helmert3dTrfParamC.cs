/*
 * An 88-byte native C++ class value type, aligned by one long field.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace GMAT
{
    [StructLayout(LayoutKind.Sequential, Size = 88)]
    [NativeCppClass]
    internal struct Helmert3dTrfParamC
    {
        private long storage;
    }
}
