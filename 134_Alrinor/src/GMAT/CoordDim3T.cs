/*
 * Three native C++ class value types of fixed size: CoordDim3T is 24 bytes, BaseC 16 and
 * clone_base 8. Each declares one private field, so Size alone reserves the remaining bytes.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace GMAT
{
    [StructLayout(LayoutKind.Sequential, Size = 24)]
    [NativeCppClass]
    internal struct CoordDim3T
    {
        private double storage;
    }
}

namespace CVT.API
{
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [NativeCppClass]
    internal struct BaseC
    {
        private long storage;
    }
}

namespace boost.exception_detail
{
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct clone_base
    {
        private long storage;
    }
}
