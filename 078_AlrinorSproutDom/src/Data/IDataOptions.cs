namespace Alrinor.Sprout.Dom.Data
{
    using System;
    using System.CodeDom.Compiler;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Identification;
    using Alrinor.Sprout.Utility;

    /// <summary>
    /// Contains base options for import/export data options.
    /// </summary>
    [MetadataTypeAttribute(typeof(DataOptionsMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public partial interface IDataOptions : IPersistable, IMetadataProvider, IEquatable<IDataOptions>, IFileName
	{
        /// <summary>
        /// Gets or sets a value indicating whether to store in a sub directory with the same name as
        /// the options base file name.
        /// </summary>
        bool StoreInSubDirectory { get; set; }

		/// <summary>
        /// Gets or sets the output directory name.
        /// </summary>
        /// <value>The output directory name.</value>
        string OutputDirectoryName { get; set; }

        /// <summary>
        /// Gets the options data content kind.
        /// </summary>
        DataContentKind DataContentKind { get; }
    }
}
