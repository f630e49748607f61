/*
 * Road stakeout parameter for a single stringline: it adds StringlineName to the road job and
 * element names inherited from IStakeoutRoadParameter.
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

    [MetadataType(typeof(StakeoutRoadStringlineParameterMetadata))]
    public interface IStakeoutRoadStringlineParameter : IStakeoutRoadParameter, IMetadataProvider, IEquatable<IStakeoutRoadStringlineParameter>
    {
        string StringlineName { get; set; }
    }
}
