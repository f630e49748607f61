using Alrinor.Sprout.Model;
using System;
using System.CodeDom.Compiler;

namespace Alrinor.Sprout.Dom.Features
{
	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	[MetadataType(typeof(FeatureStylePickerMetadata))]
	public interface IFeatureStylePicker : IMetadataProvider, IEquatable<IFeatureStylePicker>
	{

		/// <summary>
		/// Gets or sets the stroke color source.
		/// </summary>
		/// <value>The stroke color source.</value>
		FeatureStyleSource StrokeColorSource { get; set; }
		
		/// <summary>
		/// Gets or sets the stroke thickness source.
		/// </summary>
		/// <value>The stroke thickness source.</value>
		FeatureStyleSource StrokeThicknessSource { get; set; }
		
		/// <summary>
		/// Gets or sets the stroke pattern source.
		/// </summary>
		/// <value>The stroke pattern source.</value>
		FeatureStyleSource StrokePatternSource { get; set; }
		
		/// <summary>
		/// Gets or sets the shading color source.
		/// </summary>
		/// <value>The shading color source.</value>
		FeatureStyleSource ShadingColorSource { get; set; }
		
		/// <summary>
		/// Gets or sets the shading pattern source.
		/// </summary>
		/// <value>The shading pattern source.</value>
		FeatureStyleSource ShadingPatternSource { get; set; }

	} // IFeatureStylePicker
} // Alrinor.Sprout.Dom.Features
