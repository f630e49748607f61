using System;
using System.Collections.Specialized;
using System.Linq;
using System.Runtime.CompilerServices;
using Caliburn.Micro;
using Esri.ArcGISRuntime.Mapping;
using Esri.ArcGISRuntime.Portal;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Geomatics.Geospatial;
using Alrinor.Sprout.Geomatics.Geospatial.Esri;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Utility.Comparer;
using Alrinor.Sprout.Windows;
using Alrinor.Sprout.Windows.Components.Geospatial.Properties;
using Alrinor.Sprout.Windows.Components.Geospatial.Tools;
using Alrinor.Sprout.Windows.UserControls.TaskDialog;
using Alrinor.Sprout.Workspace;
#pragma warning disable 1591
// ReSharper disable AssignNullToNotNullAttribute

namespace Alrinor.Sprout.Windows.Components.Geospatial.ViewModels
{
    using Resources = Alrinor.Sprout.Windows.Components.Geospatial.Properties.Resources;
    /// <summary>
    ///   ArcGIS Map Image service view model.
    /// </summary>
    public sealed class ArcGISMapImageServiceViewModel : ArcGISServiceViewModel
    {
        /// <summary>
        ///   Selected CRS.
        /// </summary>
        private string selectedCrs;

        /// <summary>
        ///   ArcGIS Map Image server.
        /// </summary>
        private ArcGISMapImageServer arcGISMapImageServer;

        /// <summary>
        ///   Layers.
        /// </summary>
        private readonly BindableCollection<ArcGISMapImageLayerViewModel> layers;

        /// <summary>
        ///   Selected layers.
        /// </summary>
        private readonly BindableCollection<ArcGISMapImageLayerViewModel> selectedLayers;

        /// <summary>
        ///   Initializes a new instance of the <see cref="ArcGISMapImageServiceViewModel" /> class.
        /// </summary>
        /// <param name="geospatialServiceSettings"> Geospatial-service settings. </param>
        /// <param name="settingGovernor"> Setting governor. </param>
        public ArcGISMapImageServiceViewModel (IGeospatialServiceSettings geospatialServiceSettings, ISettingGovernor<ServiceSettings> settingGovernor) : base(geospatialServiceSettings, settingGovernor)
        {
            // Both constructors create the collections here because they are readonly and exposed
            // directly for binding; the view holds onto these same instances for the view model's
            // lifetime.
            layers = new BindableCollection<ArcGISMapImageLayerViewModel>();
            selectedLayers = new BindableCollection<ArcGISMapImageLayerViewModel>();
        }

        /// <summary>
        ///   Initializes a new instance of the <see cref="ArcGISMapImageServiceViewModel" /> class.
        /// </summary>
        /// <param name="portalItem"> Portal item. </param>
        internal ArcGISMapImageServiceViewModel (PortalItem portalItem) : base(portalItem)
        {
            layers = new BindableCollection<ArcGISMapImageLayerViewModel>();
            selectedLayers = new BindableCollection<ArcGISMapImageLayerViewModel>();
        }

        #region Properties

        /// <summary>
        ///   ArcGIS Map Image server.
        /// </summary>
        public ArcGISMapImageServer ArcGISMapImageServer
        {
            get => arcGISMapImageServer;
            private set => arcGISMapImageServer = value;
        }

        /// <summary>
        ///   Indicates if the current server has layers.
        /// </summary>
        public bool HasLayers { get => Layers.Count > 0; }

        /// <summary>
        ///   Layers.
        /// </summary>
        public BindableCollection<ArcGISMapImageLayerViewModel> Layers
        {
            get => layers;
        }

        /// <summary>
        ///   Selected CRS.
        /// </summary>
        public string SelectedCrs
        {
            get => selectedCrs;
            set
            {
                if (Equals(selectedCrs,value))
                    return;
                selectedCrs = value;
                NotifyOfPropertyChange(() => SelectedCrs);
            }
        }

        /// <summary>
        ///   Last sublayer that was selected.
        /// </summary>
        public ArcGISMapImageLayerViewModel SelectedLayer
        {
            // The most recently added item in SelectedLayers counts as the selected layer, so the
            // selection order matters. When nothing is selected this is null.
            get => SelectedLayers.LastOrDefault();
        }

        /// <summary>
        ///   Selected layers.
        /// </summary>
        public BindableCollection<ArcGISMapImageLayerViewModel> SelectedLayers
        {
            get => selectedLayers;
        }

        /// <summary>
        ///   Service kind, e.g. ArcGIS Map Image	- Valid strings are:
        ///   "GeospatialServiceType.ArcGisMapImage".
        /// </summary>
        public override string ServiceKind
        {
            get => Resources.ArcGISMapImageServiceViewModel_ServiceKind;
        }

        /// <summary>
        ///   Service kind name.
        /// </summary>
        public override string ServiceKindName
        {
            get => Resources.MapService_ArcGIS_MapImageService;
        }

        #endregion

        #region Methods

        /// <summary>
        ///   Activates the <see cref="ArcGISMapImageServiceViewModel"> to make it ready for work.
        /// </summary>
        public override void Activate ()
        {
            base.Activate();
            // The handler is attached on activation and detached in Deactivate, so change
            // notifications for SelectedLayer fire only while the view model is active. Calling
            // Activate twice without a Deactivate in between would attach the handler twice.
            SelectedLayers.CollectionChanged += OnSelectedLayersCollectionChanged;
        }

        /// <summary>
        ///   Returns a new instance of <see cref="ArcGISMapImageServiceViewModel" /> with the same values for properties.
        /// </summary>
        public override MapServiceViewModel Clone ()
        {
            // Only the settings and governor are passed on. Layers, selections, the server and
            // SelectedCrs start empty in the new instance. An instance built from a portal item is
            // cloned with whatever GeospatialServiceSettings it has.
            return new ArcGISMapImageServiceViewModel(GeospatialServiceSettings, SettingGovernor);
        }

        /// <summary>
        ///   Deactivates the <see cref="ArcGISMapImageServiceViewModel"> to make it inactice for work.
        /// </summary>
        public override void Deactivate ()
        {
            SelectedLayers.CollectionChanged -= OnSelectedLayersCollectionChanged;
            base.Deactivate();
        }

        /// <summary>
        ///   Main method for connecting to ArcGIS-Map-Image-service.
        /// </summary>
        protected override async void ConnectOverride (bool updateSettings)
        {
            // Validation only runs when settings exist. An instance built from a portal item with
            // no settings goes straight to connecting.
            if (GeospatialServiceSettings != null)
            {
                ValidationContext.EnableValidation();

                if (ValidationContext.HasAnyErrors)
                {
                    HasValidConnection = false;
                    return;
                }
            }

            // A fresh server object is created on every connect, so a retry never reuses state
            // from an earlier attempt.
            ArcGISMapImageServer = new ArcGISMapImageServer(Name, ServiceUri, UserName, Password);

            try
            {
                using (var busyTicket = (BusyTicket) BusyManager.Instance.GetTicket(GetType(),
                           Resources.ArcGISMapImageServiceViewModel_ArcGISMapImageServiceViewModel_MessageBusy))
                {
                    // The online settings are cloned before authorization, so the stored settings
                    // are not changed in place; the governor is handed over separately to store
                    // the result. When no online settings exist, authorization is skipped.
                    IOAuth2Settings authorizationSettings = SettingGovernor?.Current?.ArcGISOnline?.Clone();
                    if (authorizationSettings != null)
                        await ArcGISPortalAuthorization.AuthorizeAndUpdateSettings(authorizationSettings, SettingGovernor);

                    // A failed initialization returns without clearing Layers or setting
                    // HasValidConnection. It also skips the property notifications and
                    // UpdateSettings that follow.
                    if (!await ArcGISMapImageServer.InitializeAsync())
                        return;

                    if (string.IsNullOrEmpty(Description))
                        Description = ArcGISMapImageServer?.Description;
                    if (string.IsNullOrEmpty(Copyright))
                        Copyright = ArcGISMapImageServer?.FeesInformation;

                    using (BindableCollectionAppender<ArcGISMapImageLayerViewModel> updater =
                           new BindableCollectionAppender<ArcGISMapImageLayerViewModel>(Layers))
                    {
                        // The appender wraps Layers, so clearing and refilling happen through one
                        // object; the old layers are dropped even if the service turns out to have
                        // no layer.
                        updater.Clear();

                        // Returning here leaves Layers empty and HasValidConnection unchanged, and
                        // the notifications and settings update below do not run.
                        if (ArcGISMapImageServer.Layer == null)
                            return;

                        var sublayers = ((ArcGISMapImageLayer) ArcGISMapImageServer.Layer).Sublayers;
                        if (sublayers.Count > 0)
                        {
                            // Natural ordering sorts the digits in names by numeric value, so
                            // "Layer 2" comes before "Layer 10".
                            updater.AddRange(sublayers
                                .OrderBy(l => l.Name, NaturalStringComparer.DefaultInstance)
                                .Select(CreateArcGISMapImageLayerViewModel));
                        }
                    }

                    HasValidConnection = true;
                }
            }
            catch (ServiceException ex)
            {
                // Only ServiceException is caught here. Because the method is async void, any
                // other exception is not caught here and goes to the synchronization context
                // instead of to a caller.
                TaskDialog.ShowError(ex.Message);

                using (BindableCollectionAppender<ArcGISMapImageLayerViewModel> updater =
                       new BindableCollectionAppender<ArcGISMapImageLayerViewModel>(Layers))
                {
                    updater.Clear();
                }

                // After a failed connection the credentials are not remembered and the service
                // does not connect at start-up, so bad details are not stored or retried
                // automatically.
                RememberCredentials = false;
                ConnectOnStartUp = false;
                HasValidConnection = false;
            }

            // HasLayers is computed from Layers.Count and raises no event of its own, so it has to
            // be announced after Layers is rebuilt or cleared.
            NotifyOfPropertyChange(() => ValidationContext);
            NotifyOfPropertyChange(() => HasLayers);

            if (updateSettings)
            {
                UpdateSettings();
            }
        }

        /// <summary>
        ///   Handles collection changes of the selected layers.
        /// </summary>
        private void OnSelectedLayersCollectionChanged (object sender, NotifyCollectionChangedEventArgs e)
        {
            NotifyOfPropertyChange(() => SelectedLayer);
        }

        /// <summary>
        ///   Creates a new <see cref="ArcGISMapImageLayerViewModel" /> from an
        ///   <see cref="ArcGISSublayer" />.
        /// </summary>
        /// <param name="layer"> Sublayer. </param>
        /// <returns> A reference to the newly created instance. </returns>
        private ArcGISMapImageLayerViewModel CreateArcGISMapImageLayerViewModel (ArcGISSublayer layer)
        {
            return new ArcGISMapImageLayerViewModel(this, layer);
        }

        #endregion
    }
}
