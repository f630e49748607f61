/*
 * Extends IRoadXSlopmiviLorResult and IRoadStakeoutResult with seven settable numbers for deltas,
 * distances and azimuth; unlike its sibling stakeout results it declares no DesignPosition.
 */
namespace Alrinor.Sprout.Dom.Stakeout.Applications
{
    using System;
    using System.Collections.Generic;
    using Alrinor.Sprout.Model;

    [MetadataType(typeof(RoadXSlopeStakeoutResultMetadata))]
    public interface IRoadXSlopeStakeoutResult : IRoadXSlopmiviLorResult, IRoadStakeoutResult, IMetadataProvider, IEquatable<IRoadXSlopeStakeoutResult>
    {
        double DeltaNorthing { get; set; }
        double DeltaEasting { get; set; }
        double DeltaHeight { get; set; }
        double SlopeDistance { get; set; }
        double VerticalDistance { get; set; }
        double HorizontalDistance { get; set; }
        double Azimuth { get; set; }
    }
}
