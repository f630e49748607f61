/*
 * Picks the item template for FeatureColorSelectorItem entries: labelled items get
 * TextAndColorTemplate, unlabelled ones get ColorOnlyTemplate.
 */
namespace Alrinor.Sprout.Windows.Controls
{
    using System.Windows;
    using System.Windows.Controls;
    using Alrinor.Sprout.Math;

    public class FeatureColorTemplateSelector : DataTemplateSelector
    {
        private DataTemplate colorOnlyTemplate;

        private DataTemplate textAndColorTemplate;

        public DataTemplate ColorOnlyTemplate
        {
            get
            {
                return this.colorOnlyTemplate;
            }

            set
            {
                this.colorOnlyTemplate = value;
            }
        }

        public DataTemplate TextAndColorTemplate
        {
            get
            {
                return this.textAndColorTemplate;
            }

            set
            {
                this.textAndColorTemplate = value;
            }
        }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {            
            var element = item as FeatureColorSelectorItem;
            // Any other item, or null, gets null instead of a template.
            if (element == null)
            {
                return null;
            }

            // Decided from HasText at each call, so an item whose Text is null or empty shows
            // color only; an unassigned template property yields null.
            if (element.HasText)
            {
                return this.TextAndColorTemplate;
            }

            return this.ColorOnlyTemplate;
        }
    }
}
