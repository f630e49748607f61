/*
 * Declares the import option contract on top of IUnitOptions, adding only metadata and value
 * equality through its bases.
 */
namespace Alrinor.Sprout.Dom.Data
{
    using System;
    using System.Collections.Generic;
    using Alrinor.Sprout.Model;
    using System.Diagnostics.CodeAnalysis;
    using Alrinor.Sprout.Utility;
    using System.CodeDom.Compiler;

    [MetadataType(typeof(PclImportOptionsMetadata))]
    public interface IPclImportOptions : IUnitOptions, IMetadataProvider, IEquatable<IPclImportOptions>
    {
    }
}
