/*
 * Bit flags for a site sensor's state, one bit each from Busy (1) to Codesmooth (8192); several
 * may be set at once, e.g. Connected | Logging is 2 | 4 = 6.
 */
namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    using System;

    [Flags]
    public enum SiteSensorStateFlags
    {
        None = 0,

        Busy = 1,

        Connected = 1 << 1,

        Logging = 1 << 2,

        RbLogging = 1 << 3,

        Rtk = 1 << 4,

        Changed = 1 << 5,

        MasterTimer = 1 << 6,

        ProprietaryData = 1 << 7,

        GlobalProduct = 1 << 8,

        SendNMEAGga = 1 << 9,

        DisableNetproc = 1 << 10,

        DisablePoscheck = 1 << 11,

        UseIncomingEphemeris = 1 << 12,

        Codesmooth = 1 << 13
    }
}
