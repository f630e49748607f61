/*
 * Extends the road stakeout parameter with a second job name, DTMJobName. It sits beside the
 * RoadJobName and RoadElementName it inherits from IStakeoutRoadParameter.
 */
namespace Alrinor.Sprout.Dom.Stakeout.Applications
{
    using System;
    using System.Collections.Generic;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Utility;
    using System.Runtime.Serialization;
    using System.CodeDom.Compiler;
    using System.Linq.Expressions;

    [MetadataType(typeof(StakeoutRoadDTMParameterMetadata))]
    public interface IStakeoutRoadDTMParameter : IStakeoutRoadParameter, IMetadataProvider, IEquatable<IStakeoutRoadDTMParameter>
    {
        /// <summary>
        /// A settable string; the interface puts no rule on null or empty values.
        /// </summary>
        System.String DTMJobName { get; set; }
    }
}
