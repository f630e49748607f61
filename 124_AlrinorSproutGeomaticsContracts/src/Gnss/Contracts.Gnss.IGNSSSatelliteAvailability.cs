using System.Collections.Generic;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Math.Units;

namespace Alrinor.Sprout.Geomatics.Contracts.Gnss
{
  /// <summary>
  /// GNSSSatelliteAvailability
  /// </summary>
  public interface IGNSSSatelliteAvailability
  {
    /// <summary>
    /// Calculates the satellite availability.
    /// </summary>
    /// <param name="position">The position.</param>
    /// <param name="dataSource">The data source.</param>
    /// <param name="ephemerisKind">The <see cref="EphemerisKind"/>.</param>
    /// <param name="cutOffAngle">The cutoff angle.</param>
    /// <param name="satelliteSystems">The <see cref="SatelliteSystem">satellite systems</see>.</param>
    /// <param name="disabledSatellites">The <see cref="GNSSSatelliteId">disabled satellites</see>.</param>
    /// <param name="epochs">The epochs.</param>
    /// <param name="gnssObstructions">The <see cref="IGNSSObstruction"/>'s.</param>
    /// <param name="messageGroups">The <see cref="IGNSSMessageGroup"/>'s.</param>
    /// <returns></returns>
    IGNSSSatelliteAvailabilityResult CalculateSatelliteAvailability(IPosition position, IDataSource dataSource,
                                                                    EphemerisKind ephemerisKind,
                                                                    double cutOffAngle,
                                                                    SatelliteSystem satelliteSystems,
                                                                    IEnumerable<GNSSSatelliteId> disabledSatellites,
                                                                    IEnumerable<GPSTime> epochs, 
                                                                    IEnumerable<IGNSSObstruction> gnssObstructions,
                                                                    IEnumerable<IGNSSMessageGroup> messageGroups);
  }
}
