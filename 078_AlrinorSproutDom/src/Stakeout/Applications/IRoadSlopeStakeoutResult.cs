/*
 * Adds only DesignPosition to IRoadSlopmiviLorResult and IRoadStakeoutResult; the using aliases
 * make MetadataTypeAttribute and MetadataObject resolve to the Sprout model types rather than any
 * other type of that name.
 */
namespace Alrinor.Sprout.Dom.Stakeout.Applications
{
    using System;
    using System.Collections.Generic;
    using Alrinor.Sprout.Model;
    using System.CodeDom.Compiler;
    using System.Linq.Expressions;
    using System.Runtime.Serialization;
    using Alrinor.Sprout.Geometry;
    using Alrinor.Sprout.Utility;
    using MetadataObject = Alrinor.Sprout.Model.MetadataObject;
    using MetadataTypeAttribute = Alrinor.Sprout.Model.MetadataTypeAttribute;

    [MetadataType(typeof(RoadSlopeStakeoutResultMetadata))]
    public interface IRoadSlopeStakeoutResult : IRoadSlopmiviLorResult, IRoadStakeoutResult, IMetadataProvider, IEquatable<IRoadSlopeStakeoutResult>
    {
        IPosition DesignPosition { get; set; }
    }
}
