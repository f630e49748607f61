/*
 * Base stakeout result contract with no members; it supplies metadata through
 * StakeoutResultMetadata and equality typed on IStakeoutResult.
 */
namespace Alrinor.Sprout.Dom.Stakeout.Applications
{
    using System;
    using System.Collections.Generic;
    using Alrinor.Sprout.Model;
    using System.CodeDom.Compiler;
    using Alrinor.Sprout.Model.Constraints;
    using Alrinor.Sprout.Model.Measures;
    using Alrinor.Sprout.Utility;

    [MetadataType(typeof(StakeoutResultMetadata))]
    public interface IStakeoutResult : IMetadataProvider, IEquatable<IStakeoutResult>
    {
    }
}
