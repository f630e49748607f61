namespace Alrinor.Sprout.Windows.Components.Flyouts.Views
{
    using System.Windows.Controls;

    /// <summary>
    /// EditColorRampCutFillMapToleranceFlyoutView
    /// </summary>
    public partial class EditColorRampCutFillMapToleranceFlyoutView : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EditColorRampCutFillMapToleranceFlyoutView"/> class.
        /// </summary>
        public EditColorRampCutFillMapToleranceFlyoutView()
        {
            // Must run first in the constructor, because it builds the tolerance panel's visual
            // tree and named fields from XAML.
            InitializeComponent();
        }
    }
}
