namespace Alrinor.Sprout.Dom.Data
{
    using System;
    using System.CodeDom.Compiler;
    using Alrinor.Sprout.Math.Units;
    using Alrinor.Sprout.Model;

    /// <summary>
    ///   Contains options for a GSI import.
    /// </summary>
    [MetadataTypeAttribute(typeof(GsiImportOptionsMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public partial interface IGsiImportOptions : IDataOptions, IMetadataProvider, IEquatable<IGsiImportOptions>
    {
        /// <summary>
        ///   Gets or sets the kind of how codings are structured in the GSI file.
        /// </summary>
        /// <value>The kind of coding in the GSI file.</value>
        /// <remarks>
        ///   In a GSI file the user can select to pick free codings or thematic ones. The SDE
        ///   shall only analyse and import the coding associated with the selected option.
        /// </remarks>
        GsiCodingKind CodingKind { get; set; }

        /// <summary>
        ///   Gets or sets a value that determines how to apply coding.
        /// </summary>
        /// <value>A value that determines how to apply coding.</value>
        /// <remarks>
        ///   A GSI file contains codings for points, that is e.g. used to describe some thematic
        ///   relation between points. This piece of information can be transferred to other points
        ///   using this option.
        /// </remarks>
        GsiCodingStoreKind CodingStoreKind { get; set; }

        /// <summary>
        ///   Gets or sets the linear unit.
        /// </summary>
        /// <value>The linear unit.</value>
        LinearUnit LinearUnit { get; set; }
    }
}
