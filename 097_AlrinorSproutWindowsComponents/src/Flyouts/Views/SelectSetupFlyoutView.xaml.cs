/*
 * Code-behind that adds nothing to a WPF user control built from its XAML.
 */
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Flyouts.Views
{
    /// <summary>
    /// Interaction logic for SelectSetupFlyoutView.xaml
    /// </summary>
    public partial class SelectSetupFlyoutView : UserControl
    {
        #region Constructors

        public SelectSetupFlyoutView()
        {
            // Loads the XAML; without this call the control renders empty.
            this.InitializeComponent();
        }

        #endregion
    }
}
