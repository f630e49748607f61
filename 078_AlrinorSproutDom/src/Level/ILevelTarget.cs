/*
 * Joins ISetup with metadata from LevelTargetMetadata and equality typed on ILevelTarget, so a
 * level target can be used wherever a setup is expected.
 */
namespace Alrinor.Sprout.Dom.Level
{
    using System;
    using System.Collections.Generic;
    using Alrinor.Sprout.Model;
    using System.Linq.Expressions;
    using System.CodeDom.Compiler;
    using Alrinor.Sprout.Model.Measures;
    using Alrinor.Sprout.Model.Constraints;
    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Dom.Level;

    [MetadataType(typeof(LevelTargetMetadata))]
    public interface ILevelTarget : ISetup, IMetadataProvider, IEquatable<ILevelTarget>
    {
    }
}
