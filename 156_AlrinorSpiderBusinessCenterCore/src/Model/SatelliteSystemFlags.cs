/*
 * One bit per satellite system, so sets combine by OR; e.g. GPS | Galileo is 1 | 8 = 9.
 */
namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    using System;

    [Flags]
    public enum SatelliteSystemFlags
    {
        Invalid = 0,

        GPS = 1,

        GLONASS = 1 << 1,

        NNSS = 1 << 2,

        Galileo = 1 << 3,

        SBAS = 1 << 4,

        BeiDou = 1 << 5,

        QZSS = 1 << 6,

        GNSS = 1 << 7
    }
}
