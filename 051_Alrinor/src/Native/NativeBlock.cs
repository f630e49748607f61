/*
 * Eight-byte sequential struct whose Release casts its pointer and passes it to Module1.zq.
 */
using System.Runtime.InteropServices;

namespace Native
{
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal struct NativeBlock
    {
        public static unsafe void Release(NativeBlock* block)
        {
            Module1.zq((boost.gh*)block);
        }
    }
}
