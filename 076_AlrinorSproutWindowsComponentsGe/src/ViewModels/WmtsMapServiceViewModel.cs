namespace Alrinor.Sprout.Windows.Components.Geospatial.ViewModels
{
    using System;
    using System.Linq;
    using Alrinor.Sprout.ComponentModel;
    using Alrinor.Sprout.ComponentModel.Validation;
    using Alrinor.Sprout.Dom.Persistence.Settings;
    using Alrinor.Sprout.Geomatics.Geospatial;
    using Alrinor.Sprout.Geomatics.Geospatial.Wmts;
    using Alrinor.Sprout.Workspace;
    using Alrinor.Sprout.Windows.Components.Geospatial.Properties;
    using Alrinor.Sprout.Windows.UserControls.TaskDialog;

    /// <summary>
    /// View model for a Wmts map service.
    /// </summary>
    public sealed class WmtsMapServiceViewModel : MapServiceViewModel
    {
        private readonly Caliburn.Micro.BindableCollection<WmtsLayer> layers;
        private readonly Caliburn.Micro.BindableCollection<WmtsStyle> styles;
        private string selectedCrs;
        private WmtsLayer selectedLayer;
        private WmtsStyle selectedStyle;
        private WmtsServer wmtsServer;
        
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="settingGovernor">
        /// The setting governor.
        /// </param>
        public WmtsMapServiceViewModel(IGeospatialServiceSettings geospatialServiceSettings, ISettingGovernor<ServiceSettings> settingGovernor)
            : base(geospatialServiceSettings, settingGovernor)
        {
            layers = new Caliburn.Micro.BindableCollection<WmtsLayer>();
            styles = new Caliburn.Micro.BindableCollection<WmtsStyle>();
        }

        /// <summary>
        /// Get a value indicating if a service can manually connect based 
        /// on the input from the user.
        /// </summary>
        public override bool CanConnect
        {
            get { return true; }
        }

        /// <summary>
        /// Returns whether this service contains any layers.
        /// </summary>
        public bool HasLayers
        {
            get { return this.Layers.Count > 0; }
        }

        /// <summary>
        /// Returns whether this service contains any styles.
        /// </summary>
        public bool HasStyles
        {
            get { return this.Styles.Count > 0; }
        }

        /// <summary>
        /// Get the key to the layer image in the UI resources.
        /// </summary>
        public override string ImageKey
        {
            get { return Properties.Resources.MapServiceImage_WmtsLayer; }
        }

        /// <summary>
        /// Get the layers of this WMTS server.
        /// </summary>
        public Caliburn.Micro.BindableCollection<WmtsLayer> Layers
        {
            get { return this.layers; }
        }

        /// <summary>
        /// Gets or sets the selected coordinate system.
        /// </summary>
        public string SelectedCrs
        {
            get { return this.selectedCrs; }
            set
            {
                if (this.selectedCrs == value)
                    return;

                this.selectedCrs = value;
                NotifyOfPropertyChange("SelectedCrs");
            }
        }

        /// <summary>
        /// Gets or sets the selected layer.
        /// </summary>
        public WmtsLayer SelectedLayer
        {
            get { return this.selectedLayer; }
            set
            {
                if (this.selectedLayer == value)
                    return;

                this.selectedLayer = value;

                if (this.selectedLayer != null)
                {
                    // Only a non-null layer overwrites LayerName, so clearing the selection keeps
                    // the remembered name for the next connect.
                    this.LayerName = this.selectedLayer.Name;
                }

                // Styles are rebuilt on every layer change, including a change to null, which
                // empties the list without touching SelectedStyle or StyleName.
                this.RefreshStyles();
                NotifyOfPropertyChange("SelectedLayer");
            }
        }

        /// <summary>
        /// Gets or sets the selected style.
        /// </summary>
        public WmtsStyle SelectedStyle
        {
            get { return this.selectedStyle; }
            set
            {
                if (this.selectedStyle == value)
                    return;

                this.selectedStyle = value;

                if (this.selectedStyle != null)
                    this.StyleName = this.selectedStyle.Name;

                NotifyOfPropertyChange("SelectedStyle");
            }
        }

        /// <summary>
        /// Get the backing service kind such as WMS or WMTS.
        /// </summary>
        public override string ServiceKind
        {
            get { return Resources.MapService_WMTS_Key; }
        }

        /// <summary>
        /// Get the display string for the backing service kind.
        /// </summary>
        public override string ServiceKindName
        {
            get { return Resources.MapService_WMTS; }
        }

        /// <summary>
        /// Gets the styles.
        /// </summary>
        public Caliburn.Micro.BindableCollection<WmtsStyle> Styles
        {
            get { return styles; }
        }

        /// <summary>
        /// Gets the wmts server.
        /// </summary>
        public WmtsServer WmtsServer
        {
            get { return wmtsServer; }
        }

        /// <summary>
        /// Clones this view model.
        /// </summary>
        /// <returns>
        /// Returns a cloned <see cref="MapServiceViewModel"/>.
        /// </returns>
        public override MapServiceViewModel Clone()
        {
            // The clone shares the settings objects but gets fresh, empty layer and style lists
            // and no server.
            return new WmtsMapServiceViewModel(this.GeospatialServiceSettings, this.SettingGovernor);
        }

        /// <summary>
        /// Connects to the server to retrieve the layers and other information.
        /// </summary>
        protected override void ConnectOverride(bool updateSettings)
        {
            // Validation is switched on here so field errors only appear once the user tries to
            // connect; any error stops the attempt before a server is built.
            ValidationContext.EnableValidation();

            if (ValidationContext.HasAnyErrors)
            {
                HasValidConnection = false;
                return;
            }

            // A new server object is built on every connect, so edits to the URI, credentials or
            // axis order since the last attempt take effect.
            this.wmtsServer = new WmtsServer(this.Name, this.ServiceUri, this.UserName, this.Password) { InvertAxisOrientation = this.InvertAxisOrientation };

            try
            {
                // The busy ticket is disposed on every exit path, including the early returns and
                // a thrown ServiceException.
                using (BusyManager.Instance.GetTicket(this.GetType(), Properties.Resources.ConnectingToServer))
                {
                    // An Initialize failure returns early, leaving the previous layers and
                    // HasValidConnection as they were and skipping selection, notifications and
                    // the settings update.
                    if (!this.WmtsServer.Initialize())
                        return;

                    using (var appender = new BindableCollectionAppender<WmtsLayer>(this.layers))
                    {
                        // The list is emptied before reloading so layers from an earlier
                        // connection never mix with the new ones.
                        appender.Clear();

                        // A null layer map also returns early after the list was cleared, so
                        // HasValidConnection stays unchanged and the settings update is skipped.
                        if (WmtsServer.Layers == null)
                            return;

                        if (WmtsServer.Layers.Count > 0)
                        {
                            appender.AddRange(this.WmtsServer.Layers.Values);
                        }
                    }

                    HasValidConnection = true;
                }
            }
            catch (ServiceException ex)
            {
                // On a service failure the user sees the message, the layer list is emptied and
                // the saved choices to remember credentials and connect on start-up are turned
                // off.
                TaskDialog.ShowError(ex.Message);

                using (var appender = new BindableCollectionAppender<WmtsLayer>(this.layers))
                    appender.Clear();

                RememberCredentials = false;
                ConnectOnStartUp = false;
                HasValidConnection = false;
            }

            // HasLayers is derived from Layers, so it is raised by hand once the list has changed.
            NotifyOfPropertyChange("HasLayers");

            // Prefer the layer whose name matches the remembered LayerName, else the first layer;
            // with no layers this sets null. Runs after both success and a ServiceException, so a
            // failed connect clears the selection.
            this.SelectedLayer = this.layers.FirstOrDefault(l => string.Equals(l.Name, this.LayerName)) ?? this.layers.FirstOrDefault();

            NotifyOfPropertyChange("WmtsServer");

            // Settings are written only when the caller asks, and only once the selected layer and
            // style have been settled.
            if (updateSettings)
                this.UpdateSettings();
        }

        /// <summary>
        /// Refreshes the styles depending on the change of the layer.
        /// </summary>
        private void RefreshStyles()
        {
            using (var appender = new BindableCollectionAppender<WmtsStyle>(Styles))
            {
                appender.Clear();

                if (this.selectedLayer != null)
                {
                    appender.AddRange(this.selectedLayer.Styles.Values);

                    // Style choice order: the remembered StyleName, then the layer's default
                    // style, then the first style; null only when the layer has no styles.
                    var style = this.selectedLayer.Styles.Values.FirstOrDefault(s => string.Equals(s.Name, this.StyleName));

                    if (style == null)
                        style = this.selectedLayer.Styles.Values.FirstOrDefault(s => s.IsDefault) ?? this.selectedLayer.Styles.Values.FirstOrDefault();

                    // Setting SelectedStyle also writes StyleName, so the chosen fallback becomes
                    // the remembered style.
                    SelectedStyle = style;
                }
            }

            // Styles and HasStyles are raised after the appender is disposed, so listeners see the
            // finished list.
            NotifyOfPropertyChange("Styles");
            NotifyOfPropertyChange("HasStyles");
        }
    }
}
