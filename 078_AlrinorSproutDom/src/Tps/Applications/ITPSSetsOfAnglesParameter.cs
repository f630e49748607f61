/*
 * Settings for a sets of angles measurement: a TPSSetsOfAnglesMethod and the same six Use flag and
 * value pairs as the foresight parameter.
 */
namespace Alrinor.Sprout.Dom.Tps.Applications
{
    using System;
    using System.Collections.Generic;
    using Alrinor.Sprout.Model;
    using System.CodeDom.Compiler;
    using System.Runtime.Serialization;
    using Alrinor.Sprout.Utility;

    [MetadataType(typeof(TPSSetsOfAnglesParameterMetadata))]
    public interface ITPSSetsOfAnglesParameter : IMetadataProvider, IEquatable<ITPSSetsOfAnglesParameter>
    {
        TPSSetsOfAnglesMethod Method { get; set; }
        /// <summary>
        /// Each value sits beside the Use flag of the same name. The interface does not tie them
        /// together, so a value can hold a number while its flag is false.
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
