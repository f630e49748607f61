/*
 * Code-behind for a user control whose constructor only loads the XAML-defined layout; it holds no
 * state or logic.
 */
using System.Windows;
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Gnss.Views
{
    /// <summary>
    /// Interaction logic for GnssSettingsAutomaticView.xaml
    /// </summary>
    public partial class GnssSettingsAutomaticView : UserControl
    {
        public GnssSettingsAutomaticView()
        {
            InitializeComponent();
        }
    }
}
