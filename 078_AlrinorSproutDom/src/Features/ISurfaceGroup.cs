using Alrinor.Sprout.Model;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;

namespace Alrinor.Sprout.Dom.Features
{
	/// <summary>
	/// Represents a set of surfaces.
	/// </summary>
	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	[MetadataType(typeof(SurfaceGroupMetadata))]
	public interface ISurfaceGroup : IMetadataProvider, System.IEquatable<ISurfaceGroup>
	{
		/// <summary>
		/// Gets or sets the name of the surface group.
		/// </summary>
		/// <value>The name of the surface group.</value>
		string Name { get; set; }
		
		/// <summary>
		/// Gets or sets a detailed description of the surface group.
		/// </summary>
		/// <value>The description of the surface group.</value>
		string Description { get; set; }
		
		/// <summary>
		/// Gets or sets the date and time the surface group was created.
		/// </summary>
		/// <value>The date time of the surface group.</value>
		System.DateTime DateTime { get; set; }
		
		/// <summary>
		/// Gets the surfaces.
		/// </summary>
		/// <value>The surfaces.</value>
		List<ISurface> Surfaces { get; }

	} // ISurfaceGroup
} // Alrinor.Sprout.Dom.Features
