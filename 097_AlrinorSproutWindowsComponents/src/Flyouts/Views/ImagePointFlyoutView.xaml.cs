namespace Alrinor.Sprout.Windows.Components.Flyouts.Views
{
    using System.Windows.Controls;

    /// <summary>
    /// The interaction logic of ImagePointFlyoutView.xaml.
    /// </summary>
    public partial class ImagePointFlyoutView : UserControl
    {
        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the ImagePointFlyoutView class.
        /// </summary>
        public ImagePointFlyoutView()
        {
            // Must run first in the constructor, because any later code that touches named XAML
            // elements would find them unset.
            this.InitializeComponent();
        }

        #endregion
    }
}
