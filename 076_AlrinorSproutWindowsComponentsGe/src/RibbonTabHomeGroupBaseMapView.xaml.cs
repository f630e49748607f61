/*
 * Code-behind for a ribbon base-map group view. Its constructor only loads the content defined in
 * XAML.
 */
namespace Alrinor.Sprout.Windows.Components.Geospatial {
    
    
    /// <summary>
    /// RibbonTabHomeGroupBaseMapView
    /// </summary>
    public partial class RibbonTabHomeGroupBaseMapView : System.Windows.Controls.UserControl {
        
        public RibbonTabHomeGroupBaseMapView() {
            InitializeComponent();
        }
    }
}
