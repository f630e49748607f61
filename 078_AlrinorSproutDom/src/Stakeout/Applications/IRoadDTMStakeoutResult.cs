/*
 * Extends the DTM survey and road stakeout result contracts with DesignPosition and seven settable
 * numbers for deltas, distances and azimuth.
 */
namespace Alrinor.Sprout.Dom.Stakeout.Applications
{
    using System;
    using System.Collections.Generic;
    using Alrinor.Sprout.Model;
    using System.CodeDom.Compiler;
    using System.Linq.Expressions;
    using System.Runtime.Serialization;
    using Alrinor.Sprout.Utility;

    [MetadataType(typeof(RoadDTMStakeoutResultMetadata))]
    public interface IRoadDTMStakeoutResult : IRoadDTMSurveyResult, IRoadStakeoutResult, IMetadataProvider, IEquatable<IRoadDTMStakeoutResult>
    {
        /// <summary>
        /// Should IRoadStakeoutResult declare a member with the same signature, one implementing
        /// member satisfies both interfaces.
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
