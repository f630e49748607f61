/*
 * Settings for a foresight measurement: a FaceKind plus, for each checked quantity, a Use flag
 * beside a value of the same name.
 */
namespace Alrinor.Sprout.Dom.Tps.Applications
{
    using System;
    using System.Collections.Generic;
    using Alrinor.Sprout.Model;
    using System.Runtime.Serialization;
    using Alrinor.Sprout.Utility;
    using EG = Alrinor.Sprout.Utility.EqualsBuilder<TPSMeasureForesightParameter>;
    using HG = Alrinor.Sprout.Utility.HashCodeBuilder<TPSMeasureForesightParameter>;

    [MetadataType(typeof(TPSMeasureForesightParameterMetadata))]
    public interface ITPSMeasureForesightParameter : IMetadataProvider, IEquatable<ITPSMeasureForesightParameter>
    {
        FaceKind FaceKind { get; set; }
        /// <summary>
        /// Only horizontal angle, vertical angle and slope distance have flag and value pairs here.
        /// The observations also keep horizontal and vertical distance residuals and face
        /// differences.
        /// </summary>
        bool UseHorizontalAngleResidual { get; set; }
        double HorizontalAngleResidual { get; set; }
        bool UseVerticalAngleResidual { get; set; }
        double VerticalAngleResidual { get; set; }
        bool UseSlopeDistanceResidual { get; set; }
        double SlopeDistanceResidual { get; set; }
        bool UseHorizontalAngleFaceDifference { get; set; }
        double HorizontalAngleFaceDifference { get; set; }
        bool UseVerticalAngleFaceDifference { get; set; }
        double VerticalAngleFaceDifference { get; set; }
        bool UseSlopeDistanceFaceDifference { get; set; }
        double SlopeDistanceFaceDifference { get; set; }
    }
}
