/*
 * A fixed 32-byte value type whose static helpers hand copying and destruction of a block, by
 * pointer, to routines in Module1.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace NativeInterop
{
    [StructLayout(LayoutKind.Sequential, Size = 32)]
    [NativeCppClass]
    [UnsafeValueType]
    unsafe struct NativeBlock
    {
        private long storage;

        public static unsafe void CopyFrom(NativeBlock* target, NativeBlock* source)
        {
            // A null target turns the copy into a no-op.
            if (target != null)
                Module1.aqw(target, source);
        }

        public static unsafe void Destroy(NativeBlock* target)
        {
            Module1.aqz(target);
        }
    }
}
