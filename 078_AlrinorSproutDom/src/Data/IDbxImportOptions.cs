namespace Alrinor.Sprout.Dom.Data
{
    using System;
    using System.CodeDom.Compiler;
    using Alrinor.Sprout.Model;

    /// <summary>
    /// Represents the options to import an IDBX sprout project.
    /// </summary>
    [MetadataTypeAttribute(typeof(DbxImportOptionsMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public partial interface IDbxImportOptions : IDataOptions, IDateTimeFilterable, IEquatable<IDbxImportOptions>
    {
        /// <summary>
        /// Gets or sets a value indicating whether to import deleted points.
        /// </summary>
        /// <value><c>true</c> if to import deleted points; otherwise, <c>false</c>.</value>
        bool ImportDeletedPoints { get; set; }

        /// <summary>
        /// Gets or sets the data content kind to import.
        /// </summary>
        /// <value>The data content kind to import.</value>
        new DataContentKind DataContentKind { get; set; }

        /// <summary>
        /// Gets or sets the kind of the data filter.
        /// </summary>
        /// <value>The kind of the data filter.</value>
        new DataFilterKind DataFilterKind { get; set; }

        /// <summary>
        /// Gets or sets the start of the date time range.
        /// </summary>
        /// <value>The start of the date time range.</value>
        new DateTime StartDateTime { get; set; }

        /// <summary>
        /// Gets or sets the end of the date time range.
        /// </summary>
        /// <value>The end of the date time range.</value>
        new DateTime EndDateTime { get; set; }
    }
}
