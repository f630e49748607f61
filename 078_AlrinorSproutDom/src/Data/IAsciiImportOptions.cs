namespace Alrinor.Sprout.Dom.Data
{
	using System;
	using System.CodeDom.Compiler;
	using Alrinor.Sprout.Dom.Project;
	using Alrinor.Sprout.Model;

	/// <summary>
	/// Contains options for an ASCII import.
	/// </summary>
	[MetadataTypeAttribute(typeof(AsciiImportOptionsMetadata))]
	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	public partial interface IAsciiImportOptions : IDataOptions, IMetadataProvider, IEquatable<IAsciiImportOptions>
	{
		/// <summary>
		/// Gets or sets the ASCII import template.
		/// </summary>
		/// <value>The ASCII import template.</value>
		IAsciiImportTemplate Template { get; set; }
	}
}
