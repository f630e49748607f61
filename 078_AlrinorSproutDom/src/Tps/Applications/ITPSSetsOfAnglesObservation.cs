/*
 * One sets of angles observation: two face measurements and, for five quantities, a face
 * difference and a residual, plus an IsActive switch for this observation.
 */
namespace Alrinor.Sprout.Dom.Tps.Applications
{
    using System;
    using System.Collections.Generic;
    using Alrinor.Sprout.Model;
    using System.CodeDom.Compiler;
    using System.Runtime.Serialization;
    using Alrinor.Sprout.Utility;

    [MetadataType(typeof(TPSSetsOfAnglesObservationMetadata))]
    public interface ITPSSetsOfAnglesObservation : IMetadataProvider, IEquatable<ITPSSetsOfAnglesObservation>
    {
        bool IsActive { get; set; }
        double HorizontalAngleFaceDifference { get; set; }
        double VerticalAngleFaceDifference { get; set; }
        double SlopeDistanceFaceDifference { get; set; }
        double HorizontalDistanceFaceDifference { get; set; }
        double VerticalDistanceFaceDifference { get; set; }
        double HorizontalAngleResidual { get; set; }
        double VerticalAngleResidual { get; set; }
        double SlopeDistanceResidual { get; set; }
        double HorizontalDistanceResidual { get; set; }
        double VerticalDistanceResidual { get; set; }
        /// <summary>
        /// FaceOne and FaceTwo are each a full ITPSMeasurement with its own angles, distances,
        /// offset and correction.
        /// </summary>
        ITPSMeasurement FaceOne { get; set; }
        ITPSMeasurement FaceTwo { get; set; }
    }
}
