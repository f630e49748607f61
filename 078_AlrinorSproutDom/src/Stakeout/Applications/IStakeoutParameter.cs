/*
 * Declares no members; it only ties stakeout parameters to metadata from StakeoutParameterMetadata
 * and to equality typed on IStakeoutParameter, inheriting no other domain contract.
 */
namespace Alrinor.Sprout.Dom.Stakeout.Applications
{
    using System;
    using System.Collections.Generic;
    using Alrinor.Sprout.Model;
    using System.Xml.Serialization;
    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Geometry;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Media;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Dom.Scanning;

    [MetadataType(typeof(StakeoutParameterMetadata))]
    public interface IStakeoutParameter : IMetadataProvider, IEquatable<IStakeoutParameter>
    {
    }
}
