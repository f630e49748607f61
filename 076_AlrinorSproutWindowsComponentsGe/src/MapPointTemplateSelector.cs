/*
 * Chooses a WPF data template for a map item by checking the Tag of a MapPoint against two
 * interfaces. If neither matches, it falls back to a default template set on the selector.
 */
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Windows.Components.Geospatial.ViewModels;
using System.Windows;
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Geospatial
{
    public sealed class MapPointTemplateSelector : DataTemplateSelector
    {
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            var feature = item as MapPoint;
            // A null or non-MapPoint item yields a null Tag and the default template. Case order
            // matters: a Tag implementing both interfaces gets the technical-point template.
            switch (feature?.Tag)
            {
                case ITechnicalPoint _:
                    return TechnicalPointDataTemplate;
                case ISite _:
                    return SiteDataTemplate;
                default:
                    return DefaultDataTemplate;
            }
        }

        /// <summary>
        /// Unset templates stay null and are returned unchanged.
        /// </summary>
        public DataTemplate DefaultDataTemplate { get; set; }

        public DataTemplate SiteDataTemplate { get; set; }

        public DataTemplate TechnicalPointDataTemplate { get; set; }
    }
}
