/*
 * Code-behind for a WPF user control; constructing it loads the layout defined in its XAML.
 */
namespace Alrinor.Sprout.Windows.Components.Flyouts.Views
{
    using System.Windows.Controls;

    public partial class EditPointAnnotationsFlyoutView : UserControl
    {
        #region Constructors and Destructors

        public EditPointAnnotationsFlyoutView()
        {
            // Skipping this call leaves the markup unapplied, so the control renders nothing.
            this.InitializeComponent();
        }

        #endregion
    }
}
