using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Media.Contracts;

namespace Alrinor.Sprout.Dom
{
    /// <summary>
    /// Provides a set of <see langword="static methods"/> that allows to extend new extensions methods over an object that implement the <see cref="IStyleable"/> interface.
    /// </summary>
    public static class StyleableExtensions
    {
        /// <summary>
        /// Gets the style of the owner layer of the <see cref="IStyleable">styleable object</see>.
        /// </summary>
        /// <param name="styleable">The styleable.</param>
        /// <returns>
        /// Returns a <see cref="IShapeStyle"/>.
        /// </returns>
        public static IShapeStyle LayerStyle(this IStyleable styleable)
        {
            // Only features have a layer, so any other styleable yields null rather than a default
            // style.
            if (styleable is IFeature feature)
            {
                var layer = feature.Layer;
                // A feature not yet placed on a layer also yields null, so callers must handle a
                // missing style.
                if (layer != null)
                {
                    return layer.Style;
                }
            }

            return null;
        }
    }
}
