/*
 * A native struct with a fixed 24-byte sequential layout whose copy and destroy operations pass
 * raw pointers to Module1 functions.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace NativeLayouts
{
    /// <summary>
    /// Size fixes the layout at 24 bytes, although only one 8-byte field is declared.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 24), NativeCppClass]
    internal struct NativeBuffer
    {
        private long storage;

        [SpecialName]
        public static unsafe void CopyConstruct(NativeBuffer* destination, NativeBuffer* source)
        {
            // A null destination returns without calling Module1; source is not checked.
            if (destination == null)
            {
                return;
            }
            Module1.hyk(destination, source);
        }

        [SpecialName]
        public static unsafe void Destroy(NativeBuffer* buffer)
        {
            Module1.dcw(buffer);
        }
    }
}
