// Stand-in for the native data dispatcher library's functions that the C++/CLI wrapper calls.
// Objects are plain native memory; a server cannot listen (StartListen gives false), a client
// knows no server (version 0.0.0.0) and the I/O completion port has nothing to stop.
using System.Runtime.InteropServices;

public static unsafe class NativeMethods
{
    public static std.DataDispatcherPtr* CreateDispatcher()
    {
        return (std.DataDispatcherPtr*)NativeMemory.AllocZeroed((nuint)sizeof(std.DataDispatcherPtr));
    }

    public static void DeleteDispatcher(std.DataDispatcherPtr* dispatcher)
    {
        NativeMemory.Free(dispatcher);
    }

    public static SPCOMM.CDataDispatcher* GetDispatcher(std.DataDispatcherPtr* dispatcher)
    {
        return (SPCOMM.CDataDispatcher*)dispatcher;
    }

    public static bool StartListen(SPCOMM.CDataDispatcher* dispatcher, ushort port)
    {
        return false;
    }

    public static void StopListen(SPCOMM.CDataDispatcher* dispatcher)
    {
    }

    public static std.DDClientPtr* CreateClient(bool useAutoConnect)
    {
        return (std.DDClientPtr*)NativeMemory.AllocZeroed((nuint)sizeof(std.DDClientPtr));
    }

    public static void DeleteClient(std.DDClientPtr* client)
    {
        NativeMemory.Free(client);
    }

    public static SPCOMM.CDDClient* GetClient(std.DDClientPtr* client)
    {
        return (SPCOMM.CDDClient*)client;
    }

    public static SPCOMM.DDServerInfo* GetServerInfo(SPCOMM.CDDClient* client)
    {
        return (SPCOMM.DDServerInfo*)client;
    }

    public static int GetMajorVersion(SPCOMM.DDServerInfo* info) => 0;

    public static int GetMinorVersion(SPCOMM.DDServerInfo* info) => 0;

    public static int GetBuildVersion(SPCOMM.DDServerInfo* info) => 0;

    public static int GetRevisionVersion(SPCOMM.DDServerInfo* info) => 0;

    public static COMM.CAutoConnector* CreateAutoConnector()
    {
        return (COMM.CAutoConnector*)NativeMemory.AllocZeroed((nuint)sizeof(COMM.CAutoConnector));
    }

    public static void DeleteAutoConnector(COMM.CAutoConnector* autoConnector)
    {
        NativeMemory.Free(autoConnector);
    }

    public static void StopCompletionPortThreads()
    {
    }

    public static void CloseCompletionPort()
    {
    }
}
