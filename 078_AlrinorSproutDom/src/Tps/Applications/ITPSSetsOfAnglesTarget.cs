/*
 * A sets of angles target: its observations, the reduced measurement kept for them, and IsActive
 * for the target as a whole.
 */
namespace Alrinor.Sprout.Dom.Tps.Applications
{
    using System;
    using System.Collections.Generic;
    using Alrinor.Sprout.Model;
    using System.Linq;
    using System.Collections;
    using System.CodeDom.Compiler;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.Serialization;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Dom.Tps;
    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Geometry;
    using Alrinor.Sprout.Model.Constraints;
    using Alrinor.Sprout.Model.Measures;

    [MetadataType(typeof(TPSSetsOfAnglesTargetMetadata))]
    public interface ITPSSetsOfAnglesTarget : IMetadataProvider, IEquatable<ITPSSetsOfAnglesTarget>
    {
        bool IsActive { get; set; }
        List<ITPSSetsOfAnglesObservation> Observations { get; }
        /// <summary>
        /// Reduced is an ITPSReducedMeasurement, which keeps its source measurements in its own
        /// Measurements list.
        /// </summary>
        ITPSReducedMeasurement Reduced { get; set; }
    }
}
