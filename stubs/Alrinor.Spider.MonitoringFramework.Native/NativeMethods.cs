// Stand-in for the native monitoring engine's free functions (operator delete and the engine
// stop). There is no engine to stop; delete frees what CMonitorElementContainer.Create allocated.
using System.Runtime.InteropServices;

public static unsafe class NativeMethods
{
    public static void Delete(void* pointer, ulong size)
    {
        NativeMemory.Free(pointer);
    }

    public static void StopMonitoring()
    {
    }
}
