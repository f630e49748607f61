// Stand-in for the native least-squares network adjustment engine's network (CNetwork) that
// 123's adjustment kernel fills and runs. There is no adjustment engine here: the network only
// counts the stations and observations handed to it, and running it always reports that the
// engine is not available, so the kernel records a failed computation.
using System.Runtime.InteropServices;

public unsafe struct CNetwork
{
    /// <summary>
    /// The result code of a run when no engine is present.
    /// </summary>
    public const int EngineNotAvailable = -1;

    public int StationCount;

    public int ObservationCount;

    public bool IsLocalGrid;

    /// <summary>
    /// Allocates an empty network.
    /// </summary>
    public static CNetwork* Create()
    {
        var network = (CNetwork*)Marshal.AllocHGlobal(sizeof(CNetwork));
        *network = default(CNetwork);
        return network;
    }

    public static void Destroy(CNetwork* network)
    {
        Marshal.FreeHGlobal((System.IntPtr)network);
    }

    /// <summary>
    /// Adds one station, known or new, to the network.
    /// </summary>
    public static void AddStation(CNetwork* network, double x, double y, double z, bool isFixed)
    {
        network->StationCount++;
    }

    /// <summary>
    /// Adds one observation between two stations, by their index.
    /// </summary>
    public static void AddObservation(CNetwork* network, int fromStation, int toStation)
    {
        network->ObservationCount++;
    }

    /// <summary>
    /// Runs the network adjustment, loop or pre-analysis task; always answers that no engine is
    /// available.
    /// </summary>
    public static int Run(CNetwork* network, int task)
    {
        return EngineNotAvailable;
    }
}
