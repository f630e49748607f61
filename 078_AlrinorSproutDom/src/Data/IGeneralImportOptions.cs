namespace Alrinor.Sprout.Dom.Data
{
    using System;
    using System.CodeDom.Compiler;
    using Alrinor.Sprout.Model;

    /// <summary>
    /// Contains general options for an import.
    /// </summary>
    [MetadataTypeAttribute(typeof(GeneralImportOptionsMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public partial interface IGeneralImportOptions : IDataOptions, IMetadataProvider, IEquatable<IGeneralImportOptions>
    {
        /// <summary>
        /// Gets or sets a value indicating whether show the data source report after import.
        /// </summary>
        /// <value>A value indicating whether show the data source report after import.</value>
        bool ShowDataSourceReport { get; set; }
    }
}
