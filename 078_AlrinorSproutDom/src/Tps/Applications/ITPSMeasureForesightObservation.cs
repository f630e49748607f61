/*
 * One observation of a foresight target, made of two face measurements, FaceOne and FaceTwo. It
 * also holds a face difference and a residual for each of five quantities, and IsActive for this
 * observation alone.
 */
namespace Alrinor.Sprout.Dom.Tps.Applications
{
    using System;
    using System.Collections.Generic;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Utility;
    using System.Linq.Expressions;
    using System.Runtime.Serialization;
    using System.CodeDom.Compiler;

    [MetadataType(typeof(TPSMeasureForesightObservationMetadata))]
    public interface ITPSMeasureForesightObservation : IMetadataProvider, IEquatable<ITPSMeasureForesightObservation>
    {
        bool IsActive { get; set; }
        /// <summary>
        /// These differences and residuals are settable values, not computed from FaceOne and
        /// FaceTwo by this interface, so assigning a face leaves them as they were.
        /// </summary>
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
        ITPSMeasurement FaceOne { get; set; }
        ITPSMeasurement FaceTwo { get; set; }
    }
}
