/*
 * Code-behind for a user control that only builds its XAML-defined content in the constructor,
 * with no logic.
 */
using System.Windows;
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Gnss.Views
{
    /// <summary>
    /// Interaction logic for GnssProposedBaselinesView.xaml
    /// </summary>
    public partial class GnssProposedBaselinesView : UserControl
    {
        public GnssProposedBaselinesView()
        {
            InitializeComponent();
        }
    }
}
