namespace Alrinor.Sprout.Dom.Data
{
    using System;
    using System.CodeDom.Compiler;
    using Alrinor.Sprout.Dom.Project;
    using Alrinor.Sprout.Model;

    /// <summary>
    ///   Contains options for an ASCII export.
    /// </summary>
    [MetadataTypeAttribute(typeof(AsciiExportOptionsMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public partial interface IAsciiExportOptions : IDataOptions, IMetadataProvider, IEquatable<IAsciiExportOptions>
	{
        /// <summary>
        ///   Gets or sets the ASCII export template.
        /// </summary>
        /// <value>The ASCII export template.</value>
        IAsciiExportTemplate Template { get; set; }
    }
}
