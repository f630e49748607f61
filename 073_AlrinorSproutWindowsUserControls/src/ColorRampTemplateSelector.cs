namespace Alrinor.Sprout.Windows.UserControls
{
    using System.Windows;
    using System.Windows.Controls;

    public class ColorRampTemplateSelector : DataTemplateSelector
    {
        private DataTemplate colorOnlyTemplate;
        private DataTemplate textAndColorTemplate;

        /// <summary>
        /// Gets or sets the color only template. 
        /// </summary>
        /// <value>
        /// The color only template. 
        /// </value>
        public DataTemplate ColorOnlyTemplate
        {
            get { return colorOnlyTemplate; }
            set { colorOnlyTemplate = value; }
        }

        public DataTemplate TextAndColorTemplate
        {
            get { return textAndColorTemplate; }
            set { textAndColorTemplate = value; }
        }

        /// <summary>
        /// When implemented in a derived class, returns a <see cref="T:System.Windows.DataTemplate" /> based on custom logic. 
        /// </summary>
        /// <returns>
        /// Returns a <see cref="T:System.Windows.DataTemplate" /> or null. The default value is null. 
        /// </returns>
        /// <param name="item">The data object for which to select the template. </param>
        /// <param name="container">The data-bound object. </param>
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            ColorRampSelectorItem crs = item as ColorRampSelectorItem;

            if (crs != null && crs.HasText)
            {
                // Text is shown only inside a ContentPresenter; other containers, such as the
                // drop-down item containers, get the colour-only template even for items with
                // text.
                return container is ContentPresenter ? textAndColorTemplate : colorOnlyTemplate;
            }

            // Used for preset items, items without text and anything that is not a
            // ColorRampSelectorItem.
            return colorOnlyTemplate;
        }
    }
}
