/*
 * Same shape as the foresight application, except that all targets sit in one Targets list with no
 * separate backsight. Its Parameter is the sets of angles kind. The Sd values and
 * ReducedOrientation are plain settable doubles beside the Sets and Targets lists.
 */
namespace Alrinor.Sprout.Dom.Tps.Applications
{
    using System;
    using System.Collections.Generic;
    using Alrinor.Sprout.Model;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq.Expressions;
    using System.Runtime.Serialization;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Model.Constraints;
    using Alrinor.Sprout.Dom.Tps.Applications;
    using Alrinor.Sprout.Utility.Collections;
    using Alrinor.Sprout.Utility;

    [MetadataType(typeof(TPSSetsOfAnglesApplicationMetadata))]
    public interface ITPSSetsOfAnglesApplication : IApplication, IMetadataProvider, IEquatable<ITPSSetsOfAnglesApplication>
    {
        string Name { get; set; }
        double SdAvgHorizontalAngle { get; set; }
        double SdAvgVerticalAngle { get; set; }
        double SdAvgSlopeDistance { get; set; }
        double SdAvgHorizontalDistance { get; set; }
        double SdAvgVerticalDistance { get; set; }
        double SdHorizontalAngle { get; set; }
        double SdVerticalAngle { get; set; }
        double SdSlopeDistance { get; set; }
        double SdHorizontalDistance { get; set; }
        double SdVerticalDistance { get; set; }
        double ReducedOrientation { get; set; }
        /// <summary>
        /// Settable; its type carries a TPSSetsOfAnglesMethod where the foresight parameter has a
        /// FaceKind.
        /// </summary>
        ITPSSetsOfAnglesParameter Parameter { get; set; }
        /// <summary>
        /// Sets and Targets are get-only, so the list references are fixed while their contents are
        /// not.
        /// </summary>
        List<ITPSSetsOfAngles> Sets { get; }
        List<ITPSSetsOfAnglesTarget> Targets { get; }
    }
}
