using System.ComponentModel;
using Alrinor.Sprout.Windows.Components.Backstage.Properties;

namespace Alrinor.Sprout.Windows.Components.Backstage.Services.ViewModels
{
    /// <summary>
    /// The <c>HexagonContentProgramViewModel</c> class represents the view model for the Hexagon Content Program service item .
    /// </summary>
    /// <seealso cref="GeospatialServiceViewModel" />
    public sealed class HexagonContentProgramViewModel : GeospatialServiceViewModel
    {
        /// <summary>
        /// Initializes a new instance of the class. 
        /// </summary>
        public HexagonContentProgramViewModel()
        {
            this.DisplayImageKey = "";
            this.DisplayName = Resources.MapServices_HCP_Name;
        }
        /// <summary>
        /// Gets the service name, which associates the UI with the service implementation.
        /// </summary>
        /// <value>
        /// The service implementation identifier.
        /// </value>
        public override string PredefinedServiceName
        {
            get { return "HexagonContentProgramService"; }
        }

        protected override void OnMapServiceInitialized()
        {
            base.OnMapServiceInitialized();

            if (this.MapService != null)
            {
                // Subscribes only after base initialization, because MapService is read here; if
                // it is null, no reconnect handling is wired.
                this.MapService.PropertyChanged -= OnPropertyChanged;
                this.MapService.PropertyChanged += OnPropertyChanged;
            }
        }


        protected override void OnActivate()
        {
            base.OnActivate();

            if (this.MapService != null)
            {
                // Re-attaches what OnDeactivate detached; removing first keeps one subscription.
                this.MapService.PropertyChanged -= OnPropertyChanged;
                this.MapService.PropertyChanged += OnPropertyChanged;
            }
        }

        protected override void OnDeactivate(bool close)
        {
            if (this.MapService != null)
            {
                // Detaches on every deactivation, not only on close, so a deactivated entry no
                // longer reacts to service changes.
                this.MapService.PropertyChanged -= OnPropertyChanged;
            }
            base.OnDeactivate(close);
        }

        private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Property names are compared ordinally and case-sensitively, so renaming Endpoint or
            // IsConnected on the service silently stops reconnects.
            if (string.Equals(e.PropertyName, "Endpoint"))
            {
                Connect();
            }
            else if (string.Equals(e.PropertyName, "IsConnected"))
            {
                // Reconnects on any IsConnected change, whether it becomes true or false.
                Connect();
            }
        }
    }
}
