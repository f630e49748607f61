/*
 * A WPF user control for its XAML layout; constructing it loads that markup and does nothing else.
 */
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.PropertyViewer.Tools.Views
{
    /// <summary>
    /// Interaction logic for CreateTechnicalPointView.xaml
    /// </summary>
    public partial class CreateTechnicalPointView : UserControl
    {

        public CreateTechnicalPointView()
        {
            // Named XAML elements can be used only after this returns.
            this.InitializeComponent();
        }
    }
}
