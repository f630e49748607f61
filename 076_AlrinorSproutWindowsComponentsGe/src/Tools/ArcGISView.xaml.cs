using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Geospatial.Tools
{
    /// <summary>
    /// Interaction logic for ArcGIS Portal.
    /// </summary>
    public partial class ArcGISPortalView : UserControl
    {
        #region Constructors and Destructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ArcGISPortalView"/> class.
        /// </summary>
        public ArcGISPortalView()
        {
            // Loads the XAML layout; the view adds no code of its own.
            this.InitializeComponent();
        }
        #endregion
    }
}
