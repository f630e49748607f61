/*
 * Adds a design position plus deltas, distances and azimuth to the crown survey and road stakeout
 * result contracts, with metadata from RoadCrownStakeoutResultMetadata.
 */
namespace Alrinor.Sprout.Dom.Stakeout.Applications
{
    using System;
    using System.Collections.Generic;
    using Alrinor.Sprout.Model;
    using System.Diagnostics.CodeAnalysis;
    using System.Diagnostics.Contracts;
    using System.Runtime.Serialization;
    using Alrinor.Sprout.Utility;

    [MetadataType(typeof(RoadCrownStakeoutResultMetadata))]
    public interface IRoadCrownStakeoutResult : IRoadCrownSurveyResult, IRoadStakeoutResult, IMetadataProvider, IEquatable<IRoadCrownStakeoutResult>
    {
        /// <summary>
        /// Every member is plain settable storage here; nothing ties the deltas or distances to
        /// DesignPosition, so setting one never updates the others.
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
