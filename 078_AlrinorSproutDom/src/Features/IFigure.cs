/*
 * Declares the figure feature contract, adding no members beyond IFeature, metadata and equality.
 */
namespace Alrinor.Sprout.Dom.Features
{
    using System;
    using System.Collections.Generic;
    using Alrinor.Sprout.Model;
    using System.CodeDom.Compiler;
    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Model.Constraints;
    using Alrinor.Sprout.Model.Measures;

    [MetadataType(typeof(FigureMetadata))]
    public interface IFigure : IFeature, IMetadataProvider, IEquatable<IFigure>
    {
    }
}
