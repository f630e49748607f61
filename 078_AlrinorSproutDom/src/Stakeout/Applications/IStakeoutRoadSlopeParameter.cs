/*
 * Road stakeout parameter that names a hinge and a second line, on top of the road job and element
 * names inherited from IStakeoutRoadParameter.
 */
namespace Alrinor.Sprout.Dom.Stakeout.Applications
{
    using System;
    using System.Collections.Generic;
    using Alrinor.Sprout.Model;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.Serialization;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Utility;

    [MetadataType(typeof(StakeoutRoadSlopeParameterMetadata))]
    public interface IStakeoutRoadSlopeParameter : IStakeoutRoadParameter, IMetadataProvider, IEquatable<IStakeoutRoadSlopeParameter>
    {
        /// <summary>
        /// Both are free settable strings; nothing at this level ties one to the other.
        /// </summary>
        string HingeName { get; set; }
        string SecondLineName { get; set; }
    }
}
