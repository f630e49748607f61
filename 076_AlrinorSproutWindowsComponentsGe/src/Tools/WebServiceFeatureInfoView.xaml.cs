/*
 * Code-behind for a user control whose constructor only loads its XAML layout through
 * InitializeComponent.
 */
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Geospatial.Tools
{
    /// <summary>
    /// Interaction logic for WebServiceFeatureInfoView.xaml
    /// </summary>
    public partial class WebServiceFeatureInfoView : UserControl
    {
        public WebServiceFeatureInfoView()
        {
            InitializeComponent();
        }
    }
}
