using Alrinor.Sprout.Geometry.Contracts;

using Alrinor.Sprout.Model;
using System;
using System.CodeDom.Compiler;
namespace Alrinor.Sprout.Dom.Features
{
	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	[MetadataType(typeof(SurfaceReferenceMetadata))]
	public interface ISurfaceReference : IMetadataProvider, System.IEquatable<ISurfaceReference>
	{

		/// <summary>
		/// The used feature
		/// </summary>
		IFeature Feature { get; set; }

		/// <summary>
		/// Gets or sets the shape.
		/// </summary>
		/// <value>The shape.</value>
		IShape Shape { get; set; }

	} // ISurfaceReference
} // Alrinor.Sprout.Dom.Features
