/*
 * One TPS instrument setup. It holds the orientation azimuth and its source, the setup and source
 * points, the instrument height, centering accuracies and instrument info. It also links to the
 * setup, sets of angles and foresight applications, which record how the setup was measured and
 * calculated, plus an optional transform.
 */
namespace Alrinor.Sprout.Dom.Tps
{
    using System;
    using System.Collections.Generic;
    using Alrinor.Sprout.Model;
    using System.CodeDom.Compiler;
    using System.Runtime.Serialization;
    using Alrinor.Sprout.Dom.Tps.Applications;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Geometry;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Media;
    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Model.Constraints;

    [MetadataType(typeof(TPSInstrumentSetupMetadata))]
    public interface ITPSInstrumentSetup : ISetup, IMetadataProvider, IEquatable<ITPSInstrumentSetup>
    {
        /// <summary>
        /// OrientationAzimuth can be set, while SetupOrientationAzimuth and the setup and source
        /// positions and technical points are read-only through this interface.
        /// </summary>
        double OrientationAzimuth { get; set; }
        double SetupOrientationAzimuth { get; }
        IPosition SetupPosition { get; }
        ITechnicalPoint SetupTechnicalPoint { get; }
        IPosition SourcePosition { get; }
        ITechnicalPoint SourceTechnicalPoint { get; }
        OrientationAzimuthSource OrientationAzimuthSource { get; set; }
        double DeltaAngleRight { get; set; }
        double SdOrientationAzimuth { get; set; }
        double InstrumentHeight { get; set; }
        double CenteringPositionAccuracy { get; set; }
        double CenteringHeightAccuracy { get; set; }
        ITPSInstrumentInfo InstrumentInfo { get; set; }
        double AppliedHorizontalDistanceScale { get; set; }
        double SourceOrientationAzimuth { get; set; }
        OrientationAzimuthSource SourceOrientationAzimuthSource { get; set; }
        ITPSSetupApplication SetupApplication { get; set; }
        ITPSSetsOfAnglesApplication SetsOfAnglesApplication { get; set; }
        /// <summary>
        /// Unlike the other list properties of these interfaces, this one has a setter, so the
        /// whole list can be replaced or set to null.
        /// </summary>
        List<ITPSMeasureForesightApplication> MeasureForesightApplications { get; set; }
        /// <summary>
        /// Nullable Matrix4D: check HasValue before reading Value.
        /// </summary>
        Matrix4D? Transform { get; set; }
    }
}
