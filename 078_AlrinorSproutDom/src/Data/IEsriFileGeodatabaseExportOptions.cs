namespace Alrinor.Sprout.Dom.Data
{
    using System;
    using System.CodeDom.Compiler;
    using Alrinor.Sprout.Geometry.Contracts;
    using Alrinor.Sprout.Model;

    /// <summary>
    /// Represents the options for an Esri File Geodatabase export.
    /// </summary>
    [MetadataTypeAttribute(typeof(EsriFileGeodatabaseExportOptionsMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public partial interface IEsriFileGeodatabaseExportOptions : IGeneralExportOptions, IEquatable<IEsriFileGeodatabaseExportOptions>
    {
        /// <summary>
        /// Gets or sets a value indicating whether to export two- or three-dimensional coordinates.
        /// </summary>
        /// <value>The dimension kind.</value>
        DimensionKind DimensionKind { get; set; }
    }
}
