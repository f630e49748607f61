/*
 * Declares the label feature contract, adding no members beyond IFeature and linked to
 * LabelMetadata.
 */
namespace Alrinor.Sprout.Dom.Features
{
    using System;
    using System.Collections.Generic;
    using Alrinor.Sprout.Model;
    using System.CodeDom.Compiler;
    using System.Diagnostics.CodeAnalysis;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Geometry;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Utility;

    [MetadataType(typeof(LabelMetadata))]
    public interface ILabel : IFeature, IMetadataProvider, IEquatable<ILabel>
    {
    }
}
