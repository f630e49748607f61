// Stand-in for the C runtime heap that 007's C++/CLI code frees native buffers on: memory is taken
// from and given back to the process heap through Marshal.
using System;
using System.Runtime.InteropServices;

public static unsafe class NativeHeap
{
    public static void Free(void* pointer)
    {
        Marshal.FreeHGlobal((IntPtr)pointer);
    }
}
