using System.Windows;
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Scanning.Clipping
{
    /// <summary>
    /// Suitable template container for wrapping the a constraint view model <see cref="ClipConstraintViewModel"/>.
    /// </summary>
    /// <seealso cref="System.Windows.Controls.DataTemplateSelector" />
    public sealed class ClipMethodTemplateSelector
        : DataTemplateSelector
    {
        /// <summary>
        /// Gets or sets the <see cref="DataTemplate">template</see> used for wrapping
        /// clip box constraints.
        /// </summary>
        /// <value>
        /// The template used for wrapping and clip box constraints.
        /// </value>
        public DataTemplate ClipBoxTemplate { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="DataTemplate">template</see> used for wrapping
        /// clip plane constraints.
        /// </summary>
        /// <value>
        /// The template used for wrapping and clip plane constraints.
        /// </value>
        public DataTemplate ClipPlaneTemplate { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="DataTemplate">template</see> used for wrapping
        /// clip slice constraints.
        /// </summary>
        /// <value>
        /// The template used for wrapping and clip slice constraints.
        /// </value>
        public DataTemplate ClipSliceTemplate { get; set; }

        /// <summary>
        /// When overridden in a derived class, 
        /// returns a <see cref="System.Windows.DataTemplate" /> based on custom logic.
        /// </summary>
        /// <param name="item">The data object for which to select the template.</param>
        /// <param name="container">The data-bound object.</param>
        /// <returns>
        /// Returns a <see cref="System.Windows.DataTemplate" /> or null, based on custom logic.
        /// </returns>
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // Each view model type maps to its own template property. A template left unset here
            // returns null just as an unknown item would.
            if (item is ClipBoxConstraintViewModel)
            {
                return this.ClipBoxTemplate;
            }
            else if (item is ClipPlaneConstraintViewModel)
            {
                return this.ClipPlaneTemplate;
            }
            else if (item is ClipSliceConstraintViewModel)
            {
                return this.ClipSliceTemplate;
            }

            // Items that are none of the three constraint view models get no template from this
            // selector. WPF then falls back to its default presentation for the item.
            return null;
        }
    }
}
