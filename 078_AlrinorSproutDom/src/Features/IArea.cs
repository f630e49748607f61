/*
 * Declares the area feature contract, which takes all its members from IFeature and the other
 * bases.
 */
namespace Alrinor.Sprout.Dom.Features
{
    using System;
    using System.Collections.Generic;
    using Alrinor.Sprout.Model;
    using System.CodeDom.Compiler;
    using System.Linq.Expressions;
    using System.Diagnostics.CodeAnalysis;
    using Alrinor.Sprout.Geometry;
    using Alrinor.Sprout.Extensions;
    using System.Linq;
    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Geometry.Contracts;

    /// <summary>
    /// MetadataType ties the interface to AreaMetadata for its property descriptions.
    /// </summary>
    [MetadataType(typeof(AreaMetadata))]
    public interface IArea : IFeature, IMetadataProvider, IEquatable<IArea>
    {
    }
}
