/*
 * Code-behind for a WPF user control whose constructor only loads the content defined in its XAML.
 */
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Backstage.Services.Views
{
    /// <summary>
    /// Interaction logic for AlrinorJetStreamServiceView.xaml
    /// </summary>
    public partial class AlrinorJetStreamServiceView : UserControl
    {
        public AlrinorJetStreamServiceView()
        {
            InitializeComponent();
        }
    }
}
