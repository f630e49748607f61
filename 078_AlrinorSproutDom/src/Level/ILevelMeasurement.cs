using System;
using System.CodeDom.Compiler;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Level
{
    /// <summary>
    /// Levelline measurement.
    /// </summary>
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(LevelMeasurementMetadata))]
    public interface ILevelMeasurement : IMeasurement, IMetadataProvider, IEquatable<ILevelMeasurement>
    {
        /// <summary>
        /// Is set at import - do not use for other type of measurements.
        /// </summary>
        Boolean IsActive { get; set; }

        LevelMeasurementKind Kind { get; set; }

        LevelMeasurementSourceKind SourceKind { get; set; }

        LevelMeasureMode Mode { get; set; }

        Double StaffReading { get; set; }

        /// <summary>
        /// Horizontal distance in Meter.
        /// </summary>
        Double HorizontalDistance { get; set; }

        Double Azimuth { get; set; }

        IOffset Offset { get; set; }

        Double SequentialHeightDifference { get; set; }

        ILevelSetoutResult SetoutResult { get; set; }

        Double HeightSpread { get; set; }

        Double StandardDeviation { get; set; }

        Double MeanStandardDeviation { get; set; }

        Int32 NumberOfMeasurements { get; set; }

        String Description { get; set; }

        /// <summary>
        /// Whether the earth curvature correction was applied at measurement.
        /// </summary>
        Boolean ApplyEarthCurvatureCorrection { get; set; }

        ILevelStaffCorrection StaffCorrection { get; set; }

        Boolean UpsideDownStaff { get; set; }
    }
}
