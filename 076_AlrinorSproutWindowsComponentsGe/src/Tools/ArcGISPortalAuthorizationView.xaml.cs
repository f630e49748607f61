namespace Alrinor.Sprout.Windows.Components.Geospatial.Tools
{
    using System.Diagnostics.CodeAnalysis;
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    ///     This is the view that shows the sign in page of the ArcGIS portal.
    /// </summary>
    /// <seealso cref="System.Windows.Controls.UserControl" />
    [ExcludeFromCodeCoverage]
    public partial class ArcGISPortalAuthorizationView : UserControl
    {
        /// <summary>
        ///     Constructors the <see cref="ArcGISPortalAuthorizationView" />.
        /// </summary>
        public ArcGISPortalAuthorizationView()
        {
            // Loads the XAML markup; the browser in the markup is expected to raise the navigation
            // handled by the view model.
            this.InitializeComponent();
        }
    }
}
