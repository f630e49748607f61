/*
 * Road stakeout parameter that names a left and a right stringline. It has the same two members as
 * IStakeoutRoadLayerParameter but is an unrelated type, so neither can stand for the other.
 */
namespace Alrinor.Sprout.Dom.Stakeout.Applications
{
    using System;
    using System.Collections.Generic;
    using Alrinor.Sprout.Model;
    using System.Runtime.Serialization;
    using Alrinor.Sprout.Model.Measures;
    using Alrinor.Sprout.Model.Constraints;
    using Alrinor.Sprout.Utility;
    using Dom = Alrinor.Sprout.Dom;

    [MetadataType(typeof(StakeoutRoadXSlopeParameterMetadata))]
    public interface IStakeoutRoadXSlopeParameter : IStakeoutRoadParameter, IMetadataProvider, IEquatable<IStakeoutRoadXSlopeParameter>
    {
        string LeftStringlineName { get; set; }
        string RightStringlineName { get; set; }
    }
}
