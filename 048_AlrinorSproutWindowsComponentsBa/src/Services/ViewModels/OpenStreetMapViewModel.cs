using Alrinor.Sprout.Windows.Components.Backstage.Properties;

namespace Alrinor.Sprout.Windows.Components.Backstage.Services.ViewModels
{
    /// <summary>
    /// The <c>OpenStreetMapViewModel</c> class represents the view model for the OpenStreetMap service item .
    /// </summary>
    /// <seealso cref="Alrinor.Sprout.Windows.Components.Backstage.Services.ViewModels.GeospatialServiceViewModel" />
    public sealed class OpenStreetMapViewModel : GeospatialServiceViewModel
    {
        /// <summary>
        /// Initializes a new instance of the class. 
        /// </summary>
        public OpenStreetMapViewModel()
        {
            this.DisplayName = Resources.MapServices_OSM_Name;
            // WPF pack URI into this assembly, so the icon file must be built as a Resource at
            // this path.
            this.DisplayImageKey = "/Alrinor.Sprout.Windows.Components.Backstage;component/Resources/Icons/osm_32.png";

        }
        /// <summary>
        /// Gets the service name, which associates the UI with the service implementation.
        /// </summary>
        /// <value>
        /// The service implementation identifier.
        /// </value>
        public override string PredefinedServiceName
        {
            // Must equal the service implementation's name exactly, because this string is what
            // links the entry to its service.
            get { return "OpenStreetMapService"; }
        }
    }
}
