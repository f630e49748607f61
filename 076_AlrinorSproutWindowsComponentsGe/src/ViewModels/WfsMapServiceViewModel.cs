/*
 * Connects to a WFS map service and lists the features that service offers. ConnectOverride
 * validates the inherited connection fields and builds a WfsServer from them. It initializes the
 * server and refills the Features collection with node view models for the server's features,
 * sorted by title. DisplayName, HasFeatures and the feature nodes all read from the server and
 * list that ConnectOverride sets. A ServiceException shows an error dialog and clears the
 * connection, start-up and credential flags. Settings are saved afterwards only when the caller
 * passes true.
 */
using System.Linq;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Geomatics.Geospatial.Wfs;
using Alrinor.Sprout.Windows.UserControls.TaskDialog;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Geomatics.Geospatial;
using Alrinor.Sprout.Windows.ViewModels;

namespace Alrinor.Sprout.Windows.Components.Geospatial.ViewModels
{
    public sealed class WfsMapServiceViewModel : MapServiceViewModel
    {
        #region Fields

        private NodeViewModel<WfsFeatureViewModel> selectedFeature;
        /// <summary>
        /// Created once in the constructor and only cleared and refilled on later connections, so
        /// bindings to Features stay attached to the same instance.
        /// </summary>
        private readonly BindableCollection<NodeViewModel<WfsFeatureViewModel>> features;
        private WfsServer wfsServer;

        #endregion

        #region Constructors

        public WfsMapServiceViewModel(IGeospatialServiceSettings geospatialServiceSettings, ISettingGovernor<ServiceSettings> settingGovernor)
            : base(geospatialServiceSettings, settingGovernor)
        {
            this.features = new BindableCollection<NodeViewModel<WfsFeatureViewModel>>();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Connecting is offered unconditionally; bad input is caught by the validation at the
        /// start of ConnectOverride instead.
        /// </summary>
        public override bool CanConnect
        {
            get
            {
                return true;
            }
        }

        public string DisplayName
        {
            get
            {
                return WfsServer.Title;
            }
        }

        public BindableCollection<NodeViewModel<WfsFeatureViewModel>> Features
        {
            get
            {
                return this.features;
            }
        }

        /// <summary>
        /// Computed from the list, so ConnectOverride raises its change notification alongside the
        /// one for Features.
        /// </summary>
        public bool HasFeatures
        {
            get
            {
                return this.Features.Count > 0;
            }
        }

        public override string ImageKey
        {
            get
            {
                return "WfsImageKey";
            }
        }

        public NodeViewModel<WfsFeatureViewModel> SelectedFeature
        {
            get
            {
                return this.selectedFeature;
            }

            set
            {
                // Setting the same node again raises no change notification.
                if (Equals(this.selectedFeature, value))
                {
                    return;
                }

                this.selectedFeature = value;
                this.NotifyOfPropertyChange(() => this.SelectedFeature);
            }
        }

        public override string ServiceKind
        {
            get
            {
                return "WFS";
            }
        }

        public override string ServiceKindName
        {
            get
            {
                return Properties.Resources.MapService_WFS;
            }
        }

        public WfsServer WfsServer
        {
            get
            {
                return this.wfsServer;
            }

            private set
            {
                this.wfsServer = value;
            }
        }

        #endregion

        #region Methods

        #region Overridden methods

        /// <summary>
        /// Only the two settings objects are passed on; connection fields, the server and the
        /// feature list start empty in the copy.
        /// </summary>
        public override MapServiceViewModel Clone()
        {
            return new WfsMapServiceViewModel(this.GeospatialServiceSettings, this.SettingGovernor);
        }

        protected override void ConnectOverride(bool updateSettings)
        {
            // Validation is switched on only when a connection is attempted; with errors the
            // method returns before any notifications or settings update.
            this.ValidationContext.EnableValidation();

            if (this.ValidationContext.HasAnyErrors)
            {
                this.HasValidConnection = false;

                return;
            }

            try
            {
                // The ticket is disposed in the finally block, so the busy state ends even on the
                // early return or a ServiceException.
                var busyTicket = Windows.BusyManager.Instance.GetTicket(this.GetType(), Properties.Resources.Message_Connecting);
                try
                {
                    this.WfsServer = new WfsServer(this.Name, this.ServiceUri, this.UserName, this.Password);
                    this.WfsServer.InvertAxisOrientation = this.InvertAxisOrientation;

                    // A false result returns at once: the old feature list, HasValidConnection and
                    // settings stay as they were, and no change notifications are raised.
                    if (!this.WfsServer.Initialize())
                    {
                        return;
                    }

                    using (var appender = new BindableCollectionAppender<NodeViewModel<WfsFeatureViewModel>>(this.Features))
                    {
                        // Old entries are removed even when the new server reports no features,
                        // leaving an empty list.
                        appender.Clear();

                        if (this.WfsServer.Features.Count > 0)
                        {
                            // Natural ordering puts a title such as "Layer 2" before "Layer 10";
                            // each feature view model gets the same WfsServer instance.
                            appender.AddRange(this.WfsServer.Features.OrderBy(f => f.Title, Sprout.Utility.Comparer.NaturalStringComparer.DefaultInstance).Select(f => new NodeViewModel<WfsFeatureViewModel>(new WfsFeatureViewModel(f, this.WfsServer))));
                        }
                    }

                    this.HasValidConnection = true;
                }
                finally
                {
                    if (busyTicket != null)
                    {
                        busyTicket.Dispose();
                    }
                }
            }
            catch (ServiceException ex)
            {
                TaskDialog.ShowError(ex.Message);

                this.HasValidConnection = false;
                // After a failed connection, the service no longer connects at start-up and no
                // longer remembers credentials.
                this.ConnectOnStartUp = false;
                this.RememberCredentials = false;
            }

            this.NotifyOfPropertyChange(() => this.Features);
            this.NotifyOfPropertyChange(() => this.HasFeatures);

            // This also runs after a ServiceException, so the cleared start-up and credential
            // flags are included in the update.
            if (updateSettings)
            {
                this.UpdateSettings();
            }
        }

        #endregion

        #endregion
    }
}
