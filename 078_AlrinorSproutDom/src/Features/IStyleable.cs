using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Dom.Features
{
    /// <summary>
    /// Provides access to storage of style information associated with a <see cref="IFeature"/> or <see cref="ILayer"/>.
    /// </summary>
    public interface IStyleable
    {
        /// <summary>
        /// Contains the base style for the associated <see cref="IFeature"/> or <see cref="ILayer"/>.
        /// By default, this style object is shared between features unless the style is modified independently in
        /// the <see cref="IFeature"/>'s <see cref="Style"/> property.
        /// </summary>
        /// <value>A <see cref="IFeatureStylePicker"/> object which defines the style structure for the associated <see cref="IFeature"/> or <see cref="ILayer"/>.</value>
        IFeatureStylePicker StylePicker { get; }

        /// <summary>
        /// The style which is used for drawing the <see cref="IFeature"/> or <see cref="ILayer"/> object.
        /// </summary>
        /// <value>A <see cref="IFeatureStyle"/> object which defines the style structure for the associated <see cref="IFeature"/> or <see cref="ILayer"/>.</value>
        IFeatureStyle Style { get; }
    } // IStyleable
} // Alrinor.Sprout.Dom.Features
