using System.Windows;
using System.Windows.Controls;


namespace Alrinor.Sprout.Windows.Components.Geospatial.ViewModels
{
    /// <summary>
    /// Chooses the display template for an attribute value by its runtime type. A boxed int uses
    /// CardinalTemplate, a double uses RealTemplate, and anything else uses DefaultTemplate.
    /// </summary>
    public sealed class MapFeatureAttributeTemplateSelector : DataTemplateSelector
    {
        private DataTemplate cardinalTemplate;
        private DataTemplate defaultTemplate;
        private DataTemplate realTemplate;

        public DataTemplate CardinalTemplate
        {
            get => cardinalTemplate;
            set => cardinalTemplate = value;
        }

        public DataTemplate DefaultTemplate
        {
            get => defaultTemplate;
            set => defaultTemplate = value;
        }

        public DataTemplate RealTemplate
        {
            get => realTemplate;
            set => realTemplate = value;
        }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            switch (item)
            {
                // Only exactly int matches here. A long, short or decimal goes to the default
                // case.
                case int:
                    return CardinalTemplate;
                // A float does not match double, so it also uses DefaultTemplate.
                case double:
                    return RealTemplate;
                default:
                    // Null items land here too. If a template property was never set, null is
                    // returned.
                    return DefaultTemplate;
            }
        }
    }
}
