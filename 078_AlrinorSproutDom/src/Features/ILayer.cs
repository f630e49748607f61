using Alrinor.Sprout.Model;
using System;
using System.CodeDom.Compiler;

namespace Alrinor.Sprout.Dom.Features
{
	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	[MetadataType(typeof(LayerMetadata))]
	public interface ILayer : IMetadataProvider, IEquatable<ILayer>
	{

		/// <summary>
		/// Gets or sets the name.
		/// </summary>
		/// <value>The name.</value>
		string Name { get; set; }
		
		/// <summary>
		/// Gets or sets the description.
		/// </summary>
		/// <value>The description.</value>
		string Description { get; set; }
		
		/// <summary>
		/// Gets or sets a value indicating whether this instance is visible.
		/// </summary>
		/// <value><see langword="true"/> if this instance is visible; otherwise, <see langword="false"/>.</value>
		bool IsVisible { get; set; }
		
		/// <summary>
		/// Gets or sets a value indicating whether this instance is locked.
		/// </summary>
		/// <value><see langword="true"/> if this instance is locked; otherwise, <see langword="false"/>.</value>
		bool IsLocked { get; set; }
		
		/// <summary>
		/// Gets or sets a value indicating whether this instance is frozen.
		/// </summary>
		/// <value><see langword="true"/> if this instance is frozen; otherwise, <see langword="false"/>.</value>
		bool IsFrozen { get; set; }
		
		/// <summary>
		/// Gets or sets a value indicating whether this instance is exportable.
		/// </summary>
		/// <value><see langword="true"/> if this instance is exportable; otherwise, <see langword="false"/>.</value>
		bool IsExportable { get; set; }
		
		/// <summary>
		/// Gets or sets a value indicating whether this instance is plottable.
		/// </summary>
		/// <value><see langword="true"/> if this instance is plottable; otherwise, <see langword="false"/>.</value>
		bool IsPlottable { get; set; }
		
		/// <summary>
		/// Gets or sets the draw order.
		/// </summary>
		/// <value>The draw order.</value>
		int DrawOrder { get; set; }
		
		/// <summary>
		/// Gets or sets the kind of the layer.
		/// </summary>
		/// <value>The kind of the layer.</value>
		LayerKind LayerKind { get; set; }
		
		/// <summary>
		/// Gets or sets the style.
		/// </summary>
		/// <value>The style.</value>
		IFeatureStyle Style { get; set; }

	} // ILayer
} // Alrinor.Sprout.Dom.Features
