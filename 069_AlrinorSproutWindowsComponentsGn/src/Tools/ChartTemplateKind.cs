/*
 * Enumerates the chart template kinds and holds GridTemplateKeys, a set of string constants for
 * chart legend data templates. The enum runs from Undefined through satellite geometry, residual,
 * tracking, ambiguity, count, time-series, obstruction and signal views. Only the first member has
 * a known meaning as a default; every other member gets its number from its position.
 */
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Utility;
using System.Xml.Serialization;
using Alrinor.Sprout.Operations.Gnss;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Model.Measures;

namespace Alrinor.Sprout.Windows.Components.Gnss.Tools
{
    /// <summary>
    /// Undefined is 0, so an unset or default ChartTemplateKind reads as Undefined.
    /// </summary>
    public enum ChartTemplateKind
    {
        Undefined,
        Main,
        Azimuth,
        Elevation,
        Skyplot,
        SvPositions,
        DilutionOfPrecision,
        Residuals,
        ObservationStatistics,
        Tracking,
        TrackingStatus,
        TrackedSatelliteCount,
        CycleSlips,
        AmbiguityStatistics,
        SatelliteCount,
        SatelliteVisibility,
        TimeSeries,
        Obstructions,
        SignalStrengthAndQuality,
        SatelliteCountPerElevation
    }
    /// <summary>
    /// Each constant's value is exactly its own name, one per legend style: default, dilution of
    /// precision, elevation, observation statistics, single- and double-difference residuals, and
    /// tracking status.
    /// </summary>
    static class GridTemplateKeys
    {
        public const string GNSSChartLegendDefaultDataTemplate = "GNSSChartLegendDefaultDataTemplate";
        public const string GNSSChartLegendDilutionOfPrecisionDataTemplate = "GNSSChartLegendDilutionOfPrecisionDataTemplate";
        public const string GNSSChartLegendElevationDataTemplate = "GNSSChartLegendElevationDataTemplate";
        public const string GNSSChartLegendObservationsStatisticsDataTemplate = "GNSSChartLegendObservationsStatisticsDataTemplate";
        public const string GNSSChartLegendResidualsDoubleDifferencesDataTemplate = "GNSSChartLegendResidualsDoubleDifferencesDataTemplate";
        public const string GNSSChartLegendResidualsSingleDifferencesDataTemplate = "GNSSChartLegendResidualsSingleDifferencesDataTemplate";
        public const string GNSSChartLegendTrackingStatusDataTemplate = "GNSSChartLegendTrackingStatusDataTemplate";
    }
}
