// Stand-in for the native GNSS processing engine (PPI) at the level 047's managed classes call it:
// its error codes, satellite-system codes, station-association modes, the native block of
// satellite ids that an observation buffer points at, and the release and run functions of a
// processing instance. There is no GNSS engine here: a run always answers that the engine is not
// available.
public enum PPI_ERROR
{
    PPI_ERROR_ENGINE_NOT_AVAILABLE = -2147483646,
    PPI_ERROR_INVALID_POINTER = -2147483645,
    PPI_ERROR_NONE = 0
}

public enum PPI_SATELLITE_SYSTEM
{
    PPI_SATSYS_GPS,
    PPI_SATSYS_GLONASS,
    PPI_SATSYS_GALILEO,
    PPI_SATSYS_QZSS,
    PPI_SATSYS_COMPASS,
    PPI_SATSYS_IRNSS,
    PPI_SATSYS_SBAS
}

/// <summary>
/// The engine's decoded observation epoch; opaque, since no engine here decodes one.
/// </summary>
public struct PPI_OBSERVATIONEPOCH { }

namespace std
{
    public struct NativeBlock16Bytes89
    {
        public long First, Last;
    }
}

/// <summary>
/// The engine's release functions for its processing instance (PPI).
/// </summary>
public static unsafe class NativeModule
{
    public static void DestroyPpi(PPI* ppi) { }

    public static void Delete(void* block, ulong size) { System.Runtime.InteropServices.Marshal.FreeHGlobal((System.IntPtr)block); }

    /// <summary>
    /// Runs the engine on a processing instance: there is no engine, so it always reports that.
    /// </summary>
    public static PPI_ERROR Run(PPI* ppi) { return PPI_ERROR.PPI_ERROR_ENGINE_NOT_AVAILABLE; }
}

namespace Alrinor.Sprout.Geomatics.Gnss.Kernel
{
    /// <summary>
    /// The engine's station association record; only its processing modes are named.
    /// </summary>
    public struct PPI_STATION_ASSOC
    {
        public enum eProcessingMode
        {
            PPI_STATION_ASSOC_PROCESSING_MODE_SPP,
            PPI_STATION_ASSOC_PROCESSING_MODE_INIT_KNOWN_MARKER,
            PPI_STATION_ASSOC_PROCESSING_MODE_INIT_AUTOMATIC
        }
    }
}
