// Stand-in for the native monitoring engine's element container (CMonitorElementContainer).
// There is no monitoring engine here: a container is a plain block of native memory that
// publishes nothing, so clearing and finalizing it have nothing to do.
using System.Runtime.InteropServices;

public unsafe struct CMonitorElementContainer
{
    /// <summary>
    /// Allocates an empty container for the given base path.
    /// </summary>
    public static CMonitorElementContainer* Create(string basePath)
    {
        return (CMonitorElementContainer*)NativeMemory.AllocZeroed((nuint)sizeof(CMonitorElementContainer));
    }

    public static void Finalizer(CMonitorElementContainer* container)
    {
    }

    public static void Clear(CMonitorElementContainer* container)
    {
    }
}
