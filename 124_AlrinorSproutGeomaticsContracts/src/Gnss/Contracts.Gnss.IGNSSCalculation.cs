using System.Collections.Generic;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;

namespace Alrinor.Sprout.Geomatics.Contracts.Gnss
{
  /// <summary>
  /// GNSSCalculation.
  /// </summary>
  public interface IGNSSCalculation
  {
    /// <summary>
    /// Processes <see cref="IGNSSTrack">GNSS tracks</see> and messages according to the settings in parameters, configuration and instrument settings.
    /// </summary>
    /// <param name="processingParameters">Processing parameters for each <see cref="ProcessingStrategyKind"/>.</param>
    /// <param name="processingConfiguration">Configuration of user defined processing <see cref="ProcessingStrategyKind">strategies</see> and parameters.</param>
    /// <param name="instrumentSetups">Instrument setups as collection of <see cref="IGNSSInstrumentSetup"/>.</param>
    /// <param name="antennas">Collection of <see cref="IGNSSAntenna"/>.</param>
    /// <param name="messageGroups">Collection of <see cref="IGNSSMessageGroup"/>.</param>
    /// <returns></returns>
    IGNSSKernelResultGroup Process(IGNSSProcessingParameters processingParameters, IGNSSProcessingConfiguration processingConfiguration, IEnumerable<IGNSSInstrumentSetup> instrumentSetups, IEnumerable<IGNSSAntenna> antennas, IEnumerable<IGNSSMessageGroup> messageGroups);

    /// <summary>
    /// Processes <see cref="IGNSSTrack"/>s and messages according to the settings in parameters, configuration and instrument settings.
    /// </summary>
    /// <param name="processingParameters">Processing parameters for each <see cref="ProcessingStrategyKind"/>.</param>
    /// <param name="references">References as collection of <see cref="IGNSSTrack"/>.</param>
    /// <param name="initAutomatic">Init automatic as collection of <see cref="IGNSSTrack"/>.</param>
    /// <param name="initOnKnownMarker">InitOnKnownMarker as sollection of <see cref="IGNSSTrack"/>.</param>
    /// <param name="spp">SPP as collection of <see cref="IGNSSTrack"/>.</param>
    /// <param name="autoproc">Autoproc as collection of <see cref="IGNSSTrack"/>.</param>
    /// <param name="antennas">Collection of <see cref="IGNSSAntenna"/>.</param>
    /// <param name="messageGroups">Collection of <see cref="IGNSSMessageGroup"/>.</param>
    /// <returns></returns>
    IGNSSKernelResultGroup Process(IGNSSProcessingParameters processingParameters, IEnumerable<IGNSSTrack> references, IEnumerable<IGNSSTrack> initAutomatic, IEnumerable<IGNSSTrack> initOnKnownMarker, IEnumerable<IGNSSTrack> spp, IEnumerable<IGNSSTrack> autoproc, IEnumerable<IGNSSAntenna> antennas, IEnumerable<IGNSSMessageGroup> messageGroups);

    /// <summary>
    /// Processes <see cref="IGNSSInstrumentSetup"/>s and messages according to the settings in parameters, configuration and instrument settings.
    /// </summary>
    /// <param name="processingParameters">Processing parameters for each <see cref="ProcessingStrategyKind"/>.</param>
    /// <param name="references">References as collection of <see cref="IGNSSInstrumentSetup"/>.</param>
    /// <param name="initAutomatic">Init automatic as collection of <see cref="IGNSSInstrumentSetup"/>.</param>
    /// <param name="initOnKnownMarker">InitOnKnownMarker as sollection of <see cref="IGNSSInstrumentSetup"/>.</param>
    /// <param name="spp">SPP as collection of <see cref="IGNSSInstrumentSetup"/>.</param>
    /// <param name="autoproc">Autoproc as collection of <see cref="IGNSSInstrumentSetup"/>.</param>
    /// <param name="antennas">Collection of <see cref="IGNSSAntenna"/>.</param>
    /// <param name="messageGroups">Collection of <see cref="IGNSSMessageGroup"/>.</param>
    /// <returns></returns>
    IGNSSKernelResultGroup Process(IGNSSProcessingParameters processingParameters, IEnumerable<IGNSSInstrumentSetup> references, IEnumerable<IGNSSInstrumentSetup> initAutomatic, IEnumerable<IGNSSInstrumentSetup> initOnKnownMarker, IEnumerable<IGNSSInstrumentSetup> spp, IEnumerable<IGNSSInstrumentSetup> autoproc, IEnumerable<IGNSSAntenna> antennas, IEnumerable<IGNSSMessageGroup> messageGroups);

    /// <summary>
    /// Calculates the residual differences.
    /// </summary>
    /// <param name="minuendResiduals">The minuend residuals.</param>
    /// <param name="subtrahendResiduals">The subtrahend residuals.</param>
    /// <returns></returns>
    Dictionary<GNSSSatelliteId, List<GNSSResidual>> CalculateResidualDifferences(Dictionary<GNSSSatelliteId, List<GNSSResidual>> minuendResiduals, Dictionary<GNSSSatelliteId, List<GNSSResidual>> subtrahendResiduals);
    /// <summary>
    /// Calculates the residual double differences.
    /// </summary>
    /// <param name="residuals">The residuals.</param>
    /// <param name="referenceSatellite">The reference satellite.</param>
    /// <returns></returns>
    Dictionary<GNSSSatelliteId, List<GNSSResidual>> CalculateResidualDoubleDifferences(Dictionary<GNSSSatelliteId, List<GNSSResidual>> residuals, GNSSSatelliteId referenceSatellite);
    /// <summary>
    /// Calculates the residual triple differences.
    /// </summary>
    /// <param name="residuals">The residuals.</param>
    /// <param name="referenceSatellite">The reference satellite.</param>
    /// <returns></returns>
    Dictionary<GNSSSatelliteId, List<GNSSResidual>> CalculateResidualTripleDifferences(Dictionary<GNSSSatelliteId, List<GNSSResidual>> residuals, GNSSSatelliteId referenceSatellite);

    /// <summary>
    /// Calculates the position residuals.
    /// </summary>
    /// <param name="transformationSetEvaluator">The transformation set evaluator.</param>
    /// <param name="targetCRS">The target CRS coordinate system.</param>
    /// <param name="p0">The reference position.</param>
    /// <param name="gnssPositions">The GNSS positions.</param>
    /// <returns></returns>
    IEnumerable<KeyValuePair<GPSTime, Vector3D>> CalculatePositionResiduals(ITransformationSetEvaluator transformationSetEvaluator, ICoordinateReferenceSystem targetCRS, Vector3D p0, IEnumerable<IGNSSPosition> gnssPositions);
  }
}
