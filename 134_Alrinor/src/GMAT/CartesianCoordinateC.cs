/*
 * A 32-byte native C++ class value type; one long field sets its alignment.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace GMAT
{
    [StructLayout(LayoutKind.Sequential, Size = 32)]
    [NativeCppClass]
    internal struct CartesianCoordinateC
    {
        private long storage;
    }
}
