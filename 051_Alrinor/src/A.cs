/*
 * Two eight-byte sequential structs each expose a static method that casts its own pointer to
 * another native type and passes it to a Module1 routine.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct NativeBuffer
{
    public static unsafe void Release(NativeBuffer* buffer)
    {
        Module1.aab((boost.gl*)buffer);
    }
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct NativeEntry
{
    public static unsafe void Finish(NativeEntry* entry)
    {
        Module1.aco((boost.gq*)entry);
    }
}
