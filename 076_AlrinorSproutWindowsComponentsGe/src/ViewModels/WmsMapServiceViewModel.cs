/*
 * Represents a WMS map service entry that connects to a server, reads its capabilities and exposes
 * the server's layers for binding. Connecting validates input first, builds a WmsServer from the
 * connection fields, and fills Layers with view models for the root layer's children ordered by
 * title, or for the root itself when it has no children. A ServiceException clears the layers and
 * turns off remembered credentials and connect-on-start-up. While the view model is active,
 * changes to SelectedLayers raise a change notice for SelectedLayer, which is the last layer in
 * that collection.
 */
namespace Alrinor.Sprout.Windows.Components.Geospatial.ViewModels {
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.Linq;
    using System.Runtime.Caching;
    using Caliburn.Micro;
    using Dom.Persistence.Settings;
    using Geomatics.Geospatial;
    using Geomatics.Geospatial.Wms;
    using Alrinor.Sprout.ComponentModel;
    using Utility.Comparer;
    using Workspace;

    public sealed class WmsMapServiceViewModel : MapServiceViewModel {
        private string selectedCrs;

        /// <summary>
        /// Both collections keep the same instance for the object's lifetime, so bindings stay
        /// attached while their contents are replaced.
        /// </summary>
        private readonly BindableCollection<WmsLayerViewModel> layers = new BindableCollection<WmsLayerViewModel>();
        private readonly BindableCollection<WmsLayerViewModel> selectedLayers = new BindableCollection<WmsLayerViewModel>();

        public WmsMapServiceViewModel(IGeospatialServiceSettings geospatialServiceSettings, ISettingGovernor<ServiceSettings> settingGovernor)
            : base(geospatialServiceSettings, settingGovernor) { }

        #region Properties

        public override bool CanConnect {
            get { return true; }
        }

        public bool HasLayers {
            get { return Layers.Count > 0; }
        }

        public override string ImageKey {
            get { return "LayerIcon"; }
        }

        public BindableCollection<WmsLayerViewModel> Layers {
            get { return layers; }
        }

        public string SelectedCrs {
            get { return selectedCrs; }
            set {
                // object.Equals also covers null on either side, so setting the same value raises
                // no notification.
                if (object.Equals(selectedCrs, value))
                    return;

                selectedCrs = value;
                NotifyOfPropertyChange("SelectedCrs");
            }
        }

        public WmsLayerViewModel SelectedLayer {
            // Returns null when nothing is selected.
            get { return SelectedLayers.LastOrDefault(); }
        }

        public BindableCollection<WmsLayerViewModel> SelectedLayers {
            get { return selectedLayers; }
        }

        public override string ServiceKind {
            get { return "WMS"; }
        }

        public override string ServiceKindName {
            get { return Properties.Resources.MapService_WMS; }
        }

        public WmsServer WmsServer { get; private set; }

        #endregion

        public override void Activate() {
            // Pairs with the removal in Deactivate, so each activation attaches the handler once.
            SelectedLayers.CollectionChanged += OnSelectedLayersCollectionChanged;
            base.Activate();
        }

        public override MapServiceViewModel Clone() {
            // Only the two settings services are passed on, so the new instance starts with empty
            // Layers, a null SelectedCrs and no WmsServer.
            return new WmsMapServiceViewModel(GeospatialServiceSettings, SettingGovernor);
        }

        public override void Deactivate() {
            SelectedLayers.CollectionChanged -= OnSelectedLayersCollectionChanged;
            base.Deactivate();
        }

        protected override void ConnectOverride(bool updateSettings) {
            ValidationContext.EnableValidation();
            // Validation errors stop the connection attempt before any server is contacted.
            if (ValidationContext.HasAnyErrors) {
                HasValidConnection = false;
                return;
            }

            // Get capabilities
            WmsServer = new WmsServer(Name, ServiceUri, UserName, Password) { InvertAxisOrientation = InvertAxisOrientation };

            try {
                using (BusyManager.Instance.GetTicket(GetType(), "Connecting...")) {
                    // A failed initialize returns from the whole method, leaving
                    // HasValidConnection unchanged and skipping the notifications and the settings
                    // update below.
                    if (!WmsServer.Initialize())
                        return;

                    using (var appender = new BindableCollectionAppender<WmsLayerViewModel>(Layers)) {
                        appender.Clear();

                        // A missing root layer leaves Layers empty and also returns before
                        // HasValidConnection is set.
                        if (WmsServer.Layer == null)
                            return;

                        if (WmsServer.Layer.Layers.Count > 0) {
                            // A root with children lists only those children, not the root.
                            appender.AddRange(WmsServer.Layer.Layers.OrderBy(l => l.Title, NaturalStringComparer.DefaultInstance).Select(this.CreateViewModelFor));
                        } else {
                            appender.Add(this.CreateViewModelFor(WmsServer.Layer));
                        }
                    }

                    HasValidConnection = true;
                }
            } catch (ServiceException se) {
                Sprout.Windows.UserControls.TaskDialog.TaskDialog.ShowError(se.Message);

                using (var appender = new BindableCollectionAppender<WmsLayerViewModel>(Layers)) {
                    appender.Clear();
                }

                // After a service error, the credentials are not remembered and the service will
                // not connect on start-up.
                RememberCredentials = false;
                ConnectOnStartUp = false;
                HasValidConnection = false;
            }

            // HasLayers and OperationContext are computed values, so their change notices are
            // raised here after Layers has been rebuilt.
            NotifyOfPropertyChange("HasLayers");
            NotifyOfPropertyChange("OperationContext");

            // Settings are saved only when the caller asks, and only on the paths that reach this
            // point.
            if (updateSettings)
                UpdateSettings();
        }

        private void OnSelectedLayersCollectionChanged(object sender, NotifyCollectionChangedEventArgs e) {
            // SelectedLayer is derived from SelectedLayers, so any change to the collection can
            // change its value.
            NotifyOfPropertyChange("SelectedLayer");
        }

        private WmsLayerViewModel CreateViewModelFor(WmsLayer layer) {
            return new WmsLayerViewModel(this, layer);
        }
    }
}
