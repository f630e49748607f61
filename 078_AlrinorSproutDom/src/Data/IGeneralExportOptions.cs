namespace Alrinor.Sprout.Dom.Data
{
    using System;
    using System.CodeDom.Compiler;
    using Alrinor.Sprout.Model;

    /// <summary>
    ///   Contains general options for an export.
    /// </summary>
    [MetadataTypeAttribute(typeof(GeneralExportOptionsMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public partial interface IGeneralExportOptions : IDataOptions, IMetadataProvider, IEquatable<IGeneralExportOptions>
    {
        /// <summary>
        ///   Gets or sets a value indicating whether a subdirectory will be created.
        /// </summary>
        /// <value>A value indicating whether a subdirectory will be created</value>
        bool CreateSubdirectory { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to create an archive.
        /// </summary>
        /// <value>A value indicating whether to create an archive.</value>
        bool CreateArchive { get; set; }
    }
}
