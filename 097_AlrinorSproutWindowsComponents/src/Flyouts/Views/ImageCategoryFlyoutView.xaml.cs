namespace Alrinor.Sprout.Windows.Components.Flyouts.Views
{
    using System.Windows.Controls;

    /// <summary>
    /// ImageCategoryFlyoutView
    /// </summary>
    public partial class ImageCategoryFlyoutView : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ImageCategoryFlyoutView"/> class.
        /// </summary>
        public ImageCategoryFlyoutView()
        {
            // Creates the category panel's controls from XAML and assigns its named fields before
            // anything else runs.
            InitializeComponent();
        }
    }
}
