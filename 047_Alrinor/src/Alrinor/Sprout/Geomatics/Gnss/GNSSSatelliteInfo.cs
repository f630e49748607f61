using Alrinor.Sprout.Dom.Gnss;

namespace Alrinor.Sprout.Geomatics.Gnss
{
    /// <summary>
    /// One satellite of a <see cref="GNSSObservationInfo"/>: its strongest signal strength and
    /// whether lock was lost at that epoch.
    /// </summary>
    public struct GNSSSatelliteInfo
    {
        public GNSSSatelliteId Satellite;

        public byte MaxSignalStrength;

        public bool LoL;
    }
}
