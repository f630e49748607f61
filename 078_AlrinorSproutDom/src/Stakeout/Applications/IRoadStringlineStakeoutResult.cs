/*
 * Extends IRoadStringlinmiviLorResult and IRoadStakeoutResult with DesignPosition and seven
 * settable numbers, with metadata from RoadStringlineStakeoutResultMetadata and equality typed on
 * IRoadStringlineStakeoutResult.
 */
namespace Alrinor.Sprout.Dom.Stakeout.Applications
{
    using System;
    using System.Collections.Generic;
    using Alrinor.Sprout.Model;
    using System.CodeDom.Compiler;
    using System.Runtime.Serialization;
    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Geometry;
    using Alrinor.Sprout.Extensions;

    [MetadataType(typeof(RoadStringlineStakeoutResultMetadata))]
    public interface IRoadStringlineStakeoutResult : IRoadStringlinmiviLorResult, IRoadStakeoutResult, IMetadataProvider, IEquatable<IRoadStringlineStakeoutResult>
    {
        /// <summary>
        /// None of these members is derived from another in this contract; an implementation that
        /// changes DesignPosition has to update the deltas and distances itself.
        /// </summary>
        IPosition DesignPosition { get; set; }
        double DeltaNorthing { get; set; }
        double DeltaEasting { get; set; }
        double DeltaHeight { get; set; }
        double SlopeDistance { get; set; }
        double VerticalDistance { get; set; }
        double HorizontalDistance { get; set; }
        double Azimuth { get; set; }
    }
}
