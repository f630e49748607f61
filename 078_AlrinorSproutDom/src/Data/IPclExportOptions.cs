/*
 * Declares the export option contract on top of IUnitOptions, adding only metadata and value
 * equality through its bases.
 */
namespace Alrinor.Sprout.Dom.Data
{
    using System;
    using System.Collections.Generic;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Utility;
    using System.CodeDom.Compiler;
    using System.Diagnostics.CodeAnalysis;

    [MetadataType(typeof(PclExportOptionsMetadata))]
    public interface IPclExportOptions : IUnitOptions, IMetadataProvider, IEquatable<IPclExportOptions>
    {
    }
}
