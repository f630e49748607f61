/*
 * Extends the layer survey and road stakeout result contracts with DesignPosition and seven
 * settable numbers, with metadata from RoadLayerStakeoutResultMetadata.
 */
namespace Alrinor.Sprout.Dom.Stakeout.Applications
{
    using System;
    using System.Collections.Generic;
    using Alrinor.Sprout.Model;
    using System.Runtime.Serialization;
    using System.Runtime.Serialization.Json;
    using System.Runtime.Serialization.Formatters.Binary;
    using Alrinor.Sprout.Utility;
    using System.Linq.Expressions;

    [MetadataType(typeof(RoadLayerStakeoutResultMetadata))]
    public interface IRoadLayerStakeoutResult : IRoadLayerSurveyResult, IRoadStakeoutResult, IMetadataProvider, IEquatable<IRoadLayerStakeoutResult>
    {
        /// <summary>
        /// Each property is independent as far as this contract goes; no member is computed from
        /// another, so implementers keep the deltas, distances and azimuth consistent with
        /// DesignPosition.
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
