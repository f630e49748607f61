/*
 * Road stakeout parameter that adds a left and a right stringline name to the inherited road job
 * and element names.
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

    [MetadataType(typeof(StakeoutRoadLayerParameterMetadata))]
    public interface IStakeoutRoadLayerParameter : IStakeoutRoadParameter, IMetadataProvider, IEquatable<IStakeoutRoadLayerParameter>
    {
        /// <summary>
        /// Both names are settable strings with no null or empty check at this level, so either
        /// side can be set without the other.
        /// </summary>
        string LeftStringlineName { get; set; }
        string RightStringlineName { get; set; }
    }
}
