/*
 * WPF user control defined entirely by its XAML markup; no logic here.
 */
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Flyouts.Views
{
    /// <summary>
    /// Interaction logic for SelectColorFlyoutView.xaml
    /// </summary>
    public partial class SelectColorFlyoutView : UserControl
    {
        #region Constructors

        public SelectColorFlyoutView()
        {
            // Builds the control's visual tree from the XAML markup.
            this.InitializeComponent();
        }

        #endregion
    }
}
