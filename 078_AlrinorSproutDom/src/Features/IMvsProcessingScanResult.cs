using Alrinor.Sprout.Model;
using System;
using System.CodeDom.Compiler;

namespace Alrinor.Sprout.Dom.Features
{
	/// <summary>
	/// Describes the MVS processing result capabilities of a scan.
	/// </summary>
	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	[MetadataType(typeof(MvsProcessingScanResultMetadata))]
	public interface IMvsProcessingScanResult : IMetadataProvider, IEquatable<IMvsProcessingScanResult>
	{

		/// <summary>
		/// Gets or sets a value indicating whether the scan has MVS sparse results.
		/// </summary>
		/// <value><see langword="true"/> if the scan has sparse results; otherwise, <see langword="false"/>.</value>
		bool IsSparse { get; set; }
		
		/// <summary>
		/// Gets or sets the result of MVS point calculation of a certain scan.
		/// </summary>
		/// <value>The result of the processing.</value>
		string Result { get; set; }

	} // IMvsProcessingScanResult
} // Alrinor.Sprout.Dom.Features
