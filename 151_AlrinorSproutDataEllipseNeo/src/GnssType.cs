/*
 * Bit-flag set of satellite systems; values combine with bitwise OR, Automatic meaning no bits
 * set.
 */
using System;

namespace Alrinor.Sprout.Data.EllipseNeo
{
    [Flags]
    public enum GnssType
    {
        Automatic = 0,
        Gps = 1,
        Glonass = 2,
        Galileo = 4,
        Sbas = 8,
        Beidou = 16,
        Qzss = 32,
        All = 61
    }
}
