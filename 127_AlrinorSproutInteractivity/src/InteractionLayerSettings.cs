using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Media.Contracts;
using Alrinor.Sprout.Media.Styles;

namespace Alrinor.Sprout.Interactivity
{
    /// <summary>
    /// How the interaction view fills features: a fill set on the feature itself is drawn as given;
    /// a fill that comes from a layer, code or default is drawn half see-through, so that what
    /// lies beneath stays visible.
    /// </summary>
    internal static class InteractionLayerSettings
    {
        public const byte InheritedShadingAlpha = 128;

        public static byte GetShadingColorAlpha(FeatureStyleSource? shadingColorSource)
        {
            return shadingColorSource == FeatureStyleSource.Style ? (byte)255 : InheritedShadingAlpha;
        }

        /// <summary>
        /// The style with its fill at most as opaque as the alpha; a see-through fill stays so.
        /// </summary>
        public static IShapeStyle With(this IShapeStyle style, IFeature feature, byte shadingAlpha)
        {
            if (style == null || style.ShadingColor.A <= shadingAlpha)
            {
                return style;
            }

            var shading = style.ShadingColor;
            return new ShapeStyle(style) { ShadingColor = Alrinor.Sprout.Media.Color.FromArgb(shadingAlpha, shading.R, shading.G, shading.B) };
        }
    }
}
