/*
 * Base of the road stakeout parameters in this namespace: it extends IStakeoutParameter with a
 * road job name and a road element name that every derived road parameter inherits.
 */
namespace Alrinor.Sprout.Dom.Stakeout.Applications
{
    using System;
    using System.Collections.Generic;
    using Alrinor.Sprout.Model;
    using System.Linq.Expressions;
    using System.Runtime.Serialization;
    using Alrinor.Sprout.Utility;

    /// <summary>
    /// Each derived road parameter lists IEquatable again for its own type. So an implementer of,
    /// for example, IStakeoutRoadSlopeParameter must provide Equals for that type and for
    /// IStakeoutRoadParameter as well.
    /// </summary>
    [MetadataType(typeof(StakeoutRoadParameterMetadata))]
    public interface IStakeoutRoadParameter : IStakeoutParameter, IMetadataProvider, IEquatable<IStakeoutRoadParameter>
    {
        System.String RoadJobName { get; set; }
        System.String RoadElementName { get; set; }
    }
}
