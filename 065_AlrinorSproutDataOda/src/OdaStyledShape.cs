namespace Alrinor.Sprout.Data.Oda
{
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Geometry;
    using Alrinor.Sprout.Geometry.Contracts;
    using Alrinor.Sprout.Media.Contracts;

    /// <summary>
    /// Styled shape implementation for ODA shapes. Any shape can be styled and used in an IDrawing,
    /// but if the shape is processed in the data layer the properties that are needed (and only the needed properties)
    /// need to be styled explicitly via an OdaShapeStyle. The same IShape instance can be used to create OdaStyledShapes with different styling to export the same shape multiple times with different styles.
    /// </summary>
    internal sealed class OdaStyledShape : StyledShape
    {
        private readonly IFeatureStyle style;
        private readonly FeatureStylePicker stylePicker;

        /// <summary>
        /// The style is passed to the base as an IShapeStyle by a direct cast, so it must implement
        /// IShapeStyle as well as IFeatureStyle or construction throws InvalidCastException.
        /// </summary>
        public OdaStyledShape(IShape shape, IFeatureStyle style, FeatureStylePicker stylePicker)
            : base(shape, (IShapeStyle)style)
        {
            this.style = style;
            this.stylePicker = stylePicker;
        }

        /// <summary>
        /// The same style instance as the base received, kept here with its IFeatureStyle type so
        /// export code needs no cast back.
        /// </summary>
        public IFeatureStyle Style
        {
            get
            {
                return this.style;
            }
        }

        /// <summary>
        /// Stored exactly as passed; the constructor does not check it, so it may be null.
        /// </summary>
        public FeatureStylePicker StylePicker
        {
            get
            {
                return this.stylePicker;
            }
        }
    }
}
