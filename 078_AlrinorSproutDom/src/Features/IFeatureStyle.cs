namespace Alrinor.Sprout.Dom.Features {
    
    
    /// <summary>
    /// Definition of stroke (i.e. line) and shading (i.e. polygon fill) styles.
    /// </summary>
    [Alrinor.Sprout.Model.MetadataTypeAttribute(typeof(FeatureStyleMetadata))]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public interface IFeatureStyle : Alrinor.Sprout.Media.Contracts.IShapeStyle, System.IEquatable<Alrinor.Sprout.Media.Contracts.IShapeStyle>, Alrinor.Sprout.Model.IMetadataProvider, System.IEquatable<IFeatureStyle> {
        
        /// <summary>
        /// Gets or sets the line style name (pattern) used to draw a shape stroke.
        /// </summary>
        string LineStyleName { get; set; }

        /// <summary>
        /// Gets or sets the color used to stroke a shape.
        /// </summary>
        Alrinor.Sprout.Media.Color StrokeColor { get; set; }

        /// <summary>
        /// Gets or sets the thickness in the range of [0, 100] used to stroke a shape.
        /// </summary>
        int StrokeThickness { get; set; }

        /// <summary>
        /// Gets or sets the pattern index of linetype_pattern.pmt to be used to stroke a shape.
        /// </summary>
        int StrokePattern { get; set; }

        /// <summary>
        /// Gets or sets the color used to shade a closed shape.
        /// </summary>
        Alrinor.Sprout.Media.Color ShadingColor { get; set; }

        /// <summary>
        /// Gets or sets the pattern (hatching style) used to shade a shape.
        /// </summary>
        Alrinor.Sprout.Media.ShadingPattern ShadingPattern { get; set; }
    }
}
