/*
 * Markup-only WPF user control: the XAML defines everything and the constructor just loads it.
 */
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Flyouts.Views
{
    /// <summary>
    /// Interaction logic for SelectTechnicalPointFlyoutView.xaml
    /// </summary>
    public partial class SelectTechnicalPointFlyoutView : UserControl
    {
        #region Constructors

        public SelectTechnicalPointFlyoutView()
        {
            // Generated by the WPF build from the matching XAML file.
            this.InitializeComponent();
        }

        #endregion
    }
}
