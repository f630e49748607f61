/*
 * Picks a WPF data template for field-file info items by checking which of two field-file types
 * the item is, then reading that type's kind value. Each case returns either the grid or the
 * geodetic template held in the two properties, so an unset property yields null even for a
 * recognised item.
 */
using System.Windows;
using System.Windows.Controls;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.Persistence;

namespace Alrinor.Sprout.Windows.Components.Flyouts
{
    /// <summary>
    /// Xaml template Selector for <see cref="CscsFieldFileInfo"/> and <see cref="GeoidFieldFileInfo"/>
    /// </summary>
    public class FieldFileTemplateSelector : DataTemplateSelector
    {
        private DataTemplate _geodeticTemplate;
        private DataTemplate _gridTemplate;

        /// <summary>
        /// Gets or sets the grid template.
        /// </summary>
        /// <value>The grid template.</value>
        public DataTemplate GridTemplate
        {
            get { return _gridTemplate; }
            set { _gridTemplate = value; }
        }

        /// <summary>
        /// Gets or sets the geodetic template.
        /// </summary>
        /// <value>The geodetic template.</value>
        public DataTemplate GeodeticTemplate
        {
            get { return _geodeticTemplate; }
            set { _geodeticTemplate = value; }
        }

        /// <inheritdoc/>
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            var geoidInfo = item as GeoidFieldFileInfo;
            if (geoidInfo != null)
            {
                // A vertical geoid file gets the geodetic template; any other system kind gets the
                // grid template.
                if (geoidInfo.SystemKind == CoordinateSystemKind.Vertical)
                    return GeodeticTemplate;

                return GridTemplate;
            }

            var cscsInfo = item as CscsFieldFileInfo;
            if (cscsInfo != null)
            {
                var k = cscsInfo.ModelKind;
                // Only these two grid-first model kinds map to the grid template. Every other CSCS
                // model kind falls to the geodetic template, the reverse of the geoid default.
                if (k == CscsModelKind.GridThenGeocentric ||
                    k == CscsModelKind.GridThenGeographic)
                {
                    return GridTemplate;
                }

                return GeodeticTemplate;
            }
            // Reached for null or any other item type.
            return null;
        }
    }
}
