/*
 * Declares the symbol feature contract, adding no members beyond IFeature, metadata and equality
 * with other symbols.
 */
namespace Alrinor.Sprout.Dom.Features
{
    using System;
    using System.Collections.Generic;
    using Alrinor.Sprout.Model;
    using System.Linq.Expressions;
    using NLog;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Utility;
    using System.CodeDom.Compiler;
    using Alrinor.Sprout.Model.Constraints;
    using Alrinor.Sprout.Model.Measures;
    using Alrinor.Sprout.Geometry.Contracts;

    [MetadataType(typeof(SymbolMetadata))]
    public interface ISymbol : IFeature, IMetadataProvider, IEquatable<ISymbol>
    {
    }
}
