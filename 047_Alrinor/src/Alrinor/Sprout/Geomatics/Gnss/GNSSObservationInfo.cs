using Alrinor.Sprout.Math.Units;

namespace Alrinor.Sprout.Geomatics.Gnss
{
    /// <summary>
    /// What one stored observation epoch holds, without its measurements: the epoch and, per
    /// satellite, its strongest signal and whether lock was lost.
    /// </summary>
    public struct GNSSObservationInfo
    {
        public GPSTime Epoch;

        public GNSSSatelliteInfo[] SatelliteInfos;
    }
}
