using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Geospatial.Tools
{
    /// <summary>
    /// Provides a user interface to manage <see cref="WebFeatureService"/> entities.
    /// </summary>
    public partial class WebFeatureServiceManagerView : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="WebFeatureServiceManagerView"/> class.
        /// </summary>
        public WebFeatureServiceManagerView()
        {
            // InitializeComponent must run before MapControl is read, since ServiceMap is created
            // by the XAML load and is null until then.
            this.InitializeComponent();
        }

        /// <summary>
        /// Gets the map control.
        /// </summary>
        /// <value>
        /// The map control.
        /// </value>
        public object MapControl => this.ServiceMap;
    }
}
