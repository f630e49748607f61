/*
 * WPF user control whose content is declared in XAML; the class only loads it.
 */
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Flyouts.Views
{
    /// <summary>
    /// Interaction logic for SelectSurfaceFlyoutView.xaml
    /// </summary>
    public partial class SelectSurfaceFlyoutView : UserControl
    {
        #region Constructors

        public SelectSurfaceFlyoutView()
        {
            // Parses the markup into the control's child elements.
            this.InitializeComponent();
        }

        #endregion
    }
}
