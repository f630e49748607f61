using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;

namespace Alrinor.Sprout.Dom.Features
{
	/// <summary>
	/// Represents a line style.
	/// </summary>
	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	[MetadataType(typeof(LineStyleMetadata))]
	public interface ILineStyle : IMetadataProvider, IEquatable<ILineStyle>
	{

		/// <summary>
		/// Gets or sets the name of the line style. Needs to be unique.
		/// </summary>
		/// <value>The name of the line style.</value>
		string Name { get; set; }
		
		/// <summary>
		/// Gets or sets the user description of the line style.
		/// </summary>
		/// <value>The description of the line style.</value>
		string Description { get; set; }
		
		/// <summary>
		/// Gets or sets the definition of the line style.
		/// </summary>
		/// <value>The definition.</value>
		string Definition { get; set; }
		
		/// <summary>
		/// Gets or sets containing SHX shape files as byte streams.
		/// </summary>
		/// <value>The shape files as byte streams.</value>
		IDictionary<string, byte[]> ShapeFiles { get; set; }

	} // ILineStyle
} // Alrinor.Sprout.Dom.Features
