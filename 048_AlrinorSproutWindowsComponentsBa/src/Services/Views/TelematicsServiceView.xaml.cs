/*
 * Code-behind for the telematics service view, whose constructor only builds the control tree
 * declared in its paired XAML file.
 */
using System.Windows;
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Backstage.Services.Views
{
    /// <summary>
    /// Interaction logic for TelematicsServiceView.xaml
    /// </summary>
    public partial class TelematicsServiceView : UserControl
    {
        public TelematicsServiceView()
        {
            InitializeComponent();
        }
    }
}
