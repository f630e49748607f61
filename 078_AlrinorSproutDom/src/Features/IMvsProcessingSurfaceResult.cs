using Alrinor.Sprout.Model;
using System;
using System.CodeDom.Compiler;

namespace Alrinor.Sprout.Dom.Features
{
	/// <summary>
	/// Describes the result of an MVS processing of a surface.
	/// </summary>
	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	[MetadataType(typeof(MvsProcessingSurfaceResultMetadata))]
	public interface IMvsProcessingSurfaceResult : IMetadataProvider, IEquatable<IMvsProcessingSurfaceResult>
	{

        /// <summary>
        /// Gets or sets the corresponding result of a MVS surface calculation.
        /// </summary>
        /// <value>The corresponding result of the processing.</value>
        string Result { get; set; }

	} // IMvsProcessingSurfaceResult
} // Alrinor.Sprout.Dom.Features
