/*
 * The core TPS measurement: flags, horizontal and vertical angle, slope, horizontal and vertical
 * distance, an offset, target centering accuracies and the correction applied.
 */
namespace Alrinor.Sprout.Dom.Tps
{
    using System;
    using System.Collections.Generic;
    using Alrinor.Sprout.Model;
    using System.CodeDom.Compiler;
    using System.Runtime.Serialization;
    using Alrinor.Sprout.Model.Constraints;
    using Alrinor.Sprout.Utility;

    [MetadataType(typeof(TPSMeasurementMetadata))]
    public interface ITPSMeasurement : IMeasurement, IMetadataProvider, IEquatable<ITPSMeasurement>
    {
        TPSMeasurementFlags TPSMeasurementFlags { get; set; }
        double HorizontalAngle { get; set; }
        double VerticalAngle { get; set; }
        double SlopeDistance { get; set; }
        double HorizontalDistance { get; set; }
        double VerticalDistance { get; set; }
        IOffset Offset { get; set; }
        double TargetCenteringPositionAccuracy { get; set; }
        double TargetCenteringHeightAccuracy { get; set; }
        /// <summary>
        /// Refers to a separate ITPSCorrection entity, so several measurements can point at the
        /// same correction object.
        /// </summary>
        ITPSCorrection Correction { get; set; }
    }
}
