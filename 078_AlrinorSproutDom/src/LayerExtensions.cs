using System;

using Alrinor.Sprout.Dom.Features;

namespace Alrinor.Sprout.Dom
{
    /// <summary>
    /// Layer object extension methods
    /// </summary>
    public static class LayerExtensions
    {
        #region Methods

        /// <summary>
        /// Check the whether the a certain applicable attribute is set for the Layer
        /// Returns always <c>true</c> in any layer except the predefined ones
        /// </summary>
        /// <param name="layer">Layer to check</param>
        /// <param name="applicableAttribute">Attribute type to check</param>
        /// <returns>True if the applicable attribute is set, otherwise false</returns>
        public static bool IsApplicable(this ILayer layer, ApplicableLayerAttributes applicableAttribute)
        {
            IPredefinedLayer predefinedLayer;

            if (layer == null)
                throw new ArgumentNullException(nameof(layer));

            predefinedLayer = layer as IPredefinedLayer;

            // Layers that are not predefined carry no attribute restrictions, so every attribute
            // applies to them.
            if (predefinedLayer == null)
                return true;

            // Every flag in applicableAttribute must be set, not just one. Passing a combined
            // value checks all of its bits, and passing zero always returns true.
            return (predefinedLayer.ApplicableAttributes & applicableAttribute) == applicableAttribute;
        }

        /// <summary>
        /// Checks wether this layer is an overlay layer or not. The overlay layers can not be added or removed
        /// from other layer groups
        /// </summary>
        /// <param name="layer">Layer object to test</param>
        /// <returns>True if the layer is an overlay layer, false otherwise</returns>
        public static bool IsOverlayLayer(this ILayer layer)
        {
            // Null input yields false rather than throwing, unlike IsApplicable. A predefined
            // layer without an overlay style is not an overlay layer.
            IPredefinedLayer predefinedLayer = layer as IPredefinedLayer;

            return predefinedLayer != null && predefinedLayer.OverlayStyle != null;
        }

        /// <summary>
        /// Checks whether the Layer is a group or not
        /// </summary>
        /// <param name="layer">Layer to test</param>
        /// <returns><c>True</c> if the layer is a group, <c>False</c> otherwise</returns>
        public static bool IsGroup(this ILayer layer)
        {
            // The type tests here and below return false for null instead of throwing.
            return layer as ILayerGroup != null;
        }

        /// <summary>
        /// Checks whether the Layer is a predefined system layer or not
        /// </summary>
        /// <param name="layer">Layer to test</param>
        /// <returns><c>True</c> if the layer is predefined, <c>False</c> otherwise</returns>
        public static bool IsPredefined(this ILayer layer)
        {
            return (layer as IPredefinedLayer != null);
        }

        /// <summary>
        /// Checks whether the Layer is a virtual layer or not
        /// </summary>
        /// <param name="layer">Layer to test</param>
        /// <returns><c>True</c> if the layer is a virtual layer, <c>False</c> otherwise</returns>
        public static bool IsVirtual(this ILayer layer)
        {
            // This tests the concrete VirtualLayer class, so subclasses match and other
            // implementations of ILayer do not.
            return layer as VirtualLayer != null;
        }

        #endregion Methods
    }
}
