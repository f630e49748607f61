/*
 * Drives a ribbon group that picks the active base map service, shows or hides the OpenStreetMap
 * layer of the current project, and builds the ArcGIS Online export menu. The constructor
 * subscribes to the active session's event aggregator, the service settings' event aggregator and
 * dock pane changes, then fills the service list from the current settings. Choosing a service
 * writes the new active flag back through the settings governor, and the settings-changed message
 * that follows rebuilds the list; isServiceChanging is set only around the call to Activate.
 * Document context and selection changes refresh layer visibility, export parameters and the
 * export menu, which is rebuilt later on the UI thread at idle priority.
 */
namespace Alrinor.Sprout.Windows.Components.Geospatial {
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Runtime.CompilerServices;
	using System.Windows;
	using System.Windows.Input;
	using Caliburn.Micro;
	using Alrinor.Sprout.Branding;
	using Alrinor.Sprout.ComponentModel;
	using Alrinor.Sprout.ComponentModel.Contracts;
	using Alrinor.Sprout.ComponentModel.ViewModels;
	using Alrinor.Sprout.Dom;
	using Alrinor.Sprout.Dom.CoordinateSystems;
	using Alrinor.Sprout.Dom.Features;
	using Alrinor.Sprout.Dom.Persistence;
	using Alrinor.Sprout.Dom.Persistence.Settings;
	using Alrinor.Sprout.Extensions;
	using Alrinor.Sprout.Interactivity;
	using Alrinor.Sprout.Utility;
	using Alrinor.Sprout.Utility.Comparer;
	using Alrinor.Sprout.Utility.Events;
	using Alrinor.Sprout.Windows.Components.Contracts;
	using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
	using Alrinor.Sprout.Windows.Components.Geospatial.Tools;
	using Alrinor.Sprout.Windows.Components.Geospatial.ViewModels;
	using Alrinor.Sprout.Windows.Components.RibbonTabs;
	using Alrinor.Sprout.Windows.ViewModels;
	using Alrinor.Sprout.Workspace;
	using Alrinor.Sprout.Workspace.Project;
	using Alrinor.Sprout.Workspace.Session;

	public sealed class RibbonTabHomeGroupBaseMapViewModel
			: RibbonGroupWithDocumentContextViewModel,
				IWeakEventListener<ISettingsChangedEventArgs<ServiceSettings>>,
				IHandle<ModelChangedEventArgs> {

		/// <summary>
		/// Source of the current service settings and the only writer used here: Activate reads
		/// writable settings from it and calls Update.
		/// </summary>
		private readonly ISettingGovernor<ServiceSettings> settingsGovernor;

		private ExportParameters exportParameters;

		/// <summary>
		/// The constructor stores a clone of the governor's list, while UpdateMapServices later
		/// stores the governor's list itself.
		/// </summary>
		private List<IGeospatialServiceSettings> geospatialServicesSettings;

		private bool isBasemapVisible;

		private bool isDropDownExport;

		/// <summary>
		/// True only while SelectedItem calls Activate, so Listen can skip a rebuild triggered by
		/// that call.
		/// </summary>
		private bool isServiceChanging;

		private GeospatialServiceViewModel selectedItem;

		private readonly BindableCollection<ContextMenuItemViewModel> exportArcGISOnlineItems;

		private readonly BindableCollection<GeospatialServiceViewModel> mapServicesItems;

		/// <summary>
		/// Order matters: settingsGovernor must be assigned before OnInitialize, because
		/// UpdateMapServices reads its Current settings. Throws ActiveSessionRequiredException when
		/// no session is active.
		/// </summary>
		public RibbonTabHomeGroupBaseMapViewModel(IEventAggregator eventAggregator)
				: base(eventAggregator) {

			this.exportArcGISOnlineItems = [];
			this.mapServicesItems = [];

			Text = Properties.Resources.RibbonTabHomeGroupBaseMapViewModel_Header;

			ImageKey = Key.Images.ArcGIS_32;

			Bind();

			var activeSession = SessionManager.Instance.ActiveSession
					?? throw new ActiveSessionRequiredException();

			activeSession.EventAggregator.Subscribe(this);

			this.settingsGovernor = SettingGovernor.Get<ServiceSettings>();

			this.settingsGovernor.EventAggregator.Subscribe(this);

			this.geospatialServicesSettings = this.settingsGovernor
					.Current.GeospatialServices.Clone();

			OnInitialize();

			DockPaneManagerProvider.Instance.PaneStateChanged += OnPaneStateChanged;

		}

		/// <summary>
		/// False when there is no live project, no master transformation set or the Base feature
		/// license can't be checked out; otherwise true only if at least one service is listed. The
		/// license check runs on every read.
		/// </summary>
		public bool CanToggleBasemap {
			get {

				if (this.Project is null ||
						this.Project.IsDisposed ||
						this.Project.TransformationSetProvider.Master is null ||
						LicenseMonitor.Instance.TryCheckOut(Product.Features.Base) is false) {
					return false;
				}

				return MapServicesItems.Count > 0;

			}
		}

		public BindableCollection<ContextMenuItemViewModel> ExportArcGISOnlineItems {
			get {
				return this.exportArcGISOnlineItems;
			}
		}

		public ExportParameters ExportParameters {
			get {
				return this.exportParameters;
			}
			set {
				if (Equals(this.exportParameters, value)) {
					return;
				}

				this.exportParameters = value;
				NotifyOfPropertyChange(Key.Properties.ExportParameters);
			}
		}

		public bool IsBasemapVisible {
			get {
				return this.isBasemapVisible;
			}
			// The field and its notification change only on a real change, but the layer sync
			// below runs on every set.
			set {
				if (!Equals(this.isBasemapVisible, value)) {

					this.isBasemapVisible = value;

					NotifyOfPropertyChange(Key.Properties.IsBasemapVisible);

				}

				if (this.Project is null || this.Project.IsDisposed) {
					return;
				}

				// Skips the save when the layer already matches, so repeated sets write nothing;
				// if TryGetLayer finds no layer, only the field changes.
				if (this.Project.LayerProvider.IsLayerVisible(Key.Layers.OpenStreetMap) == this.isBasemapVisible) {
					return;
				}

				if (this.Project.LayerProvider.TryGetLayer(Key.Layers.OpenStreetMap, out ILayer layer)) {
					layer.IsVisible = this.isBasemapVisible;
					// The layer is passed as the only item of the second of the three lists.
					this.Project.LayerProvider.SaveChanges([], [layer], []);
				}

			}
		}

		public bool IsDropDownExport {
			get {
				return this.isDropDownExport;
			}
			set {
				if (Equals(this.isDropDownExport, value)) {
					return;
				}

				this.isDropDownExport = value;

				NotifyOfPropertyChange(Key.Properties.IsDropDownExport);
			}
		}

		public bool IsWebFeatureManagerActive {
			get {
				var status = DockPaneManagerProvider.Instance
						.IsVisible(PaneIds.WEB_FEATURE_SERVICE_MANAGER);
				// IsVisible gives a nullable result; null counts as hidden, here and in
				// IsWebServiceFeatureInfoActive.
				return status.HasValue && status.Value;
			}
		}

		public bool IsWebServiceFeatureInfoActive {
			get {
				var status = DockPaneManagerProvider.Instance
						.IsVisible(PaneIds.WEB_SERVICE_FEATURE_INFO);
				if (status.HasValue) {
					return status.Value;
				}

				return false;
			}
		}

		public BindableCollection<GeospatialServiceViewModel> MapServicesItems {
			get {
				return this.mapServicesItems;
			}
		}

		public GeospatialServiceViewModel SelectedItem {
			get {
				return this.selectedItem;
			}
			// When toggling is allowed, choosing a service also turns the base map on and marks
			// that service active in the settings. SelectedItemTooltip is derived from this value,
			// so it is notified too.
			set {
				if (Equals(this.selectedItem, value)) {
					return;
				}

				this.selectedItem = value;

				if (CanToggleBasemap) {

					IsBasemapVisible = true;

					this.isServiceChanging = true;
					Activate(this.selectedItem);
					this.isServiceChanging = false;
				}

				NotifyOfPropertyChange(Key.Properties.SelectedItem);
				NotifyOfPropertyChange(Key.Properties.SelectedItemTooltip);
			}
		}

		public string SelectedItemTooltip {
			get {
				return this.selectedItem?.ToolTip;
			}
		}

		/// <summary>
		/// Ignores settings changes that don't touch the GeospatialServices list, and changes
		/// raised while a service is being activated.
		/// </summary>
		public void Listen(object sender, ISettingsChangedEventArgs<ServiceSettings> message) {

			if (this.isServiceChanging ||
					!message.ModifiedProperties.Contains(nameof(ServiceSettings.GeospatialServices))) {
				return;
			}

			UpdateMapServices();

		}

		void IHandle<ModelChangedEventArgs>.Handle(ModelChangedEventArgs message) {

			// A change to predefined-layer settings re-reads the layer's visibility; otherwise a
			// transformation set change re-evaluates CanToggleBasemap. The Reload check below runs
			// in either case.
			if (message.ChangedEntitiesOfType<GenericSettings>().Any(GenericSettingsExtensions.IsPredefinedLayers)) {

				if (this.Project is not null &&
						!this.Project.IsDisposed) {
					RefreshLayerVisibility();
				}

			}
			else if (message.AnyChangesOfType<TransformationSet>()) {
				NotifyOfPropertyChange(Key.Properties.CanToggleBasemap);
			}

			if (message.Reload) {
				UpdateExportMenuItems();
			}

		}

		/// <summary>
		/// Detaches from the old selection manager before attaching to the new one. New export
		/// parameters default to exporting everything rather than the selection.
		/// </summary>
		protected override void OnDocumentContextChanged(
				IDocumentContext newContext, IDocumentContext oldContext) {

			if (oldContext is not null) {
				oldContext.SelectionManager.SelectionChanged -= OnSelectionChanged;

				this.ExportParameters = null;
			}

			if (newContext is not null) {

				newContext.SelectionManager.SelectionChanged += OnSelectionChanged;

				RefreshLayerVisibility();

				var exportParameters = new ExportParameters(this.DocumentContext);
				exportParameters.ExportSelection = false;
				this.ExportParameters = exportParameters;

			}

			NotifyOfPropertyChange(Key.Properties.CanToggleBasemap);
			NotifyOfPropertyChange(Key.Properties.DocumentContext);
			UpdateExportMenuItems();

		}

		/// <summary>
		/// Known predefined service names get their own icon; an empty name gets Layers. Any other
		/// name of kind ArcGIS gets XYZTiles, and the rest get Services, so a custom WMS service
		/// shows Key.Images.Services. Both arguments are cast to string, so a non-string value
		/// throws InvalidCastException.
		/// </summary>
		private static string GetImageKey(object serviceName, object serviceKind) {

			if (string.IsNullOrEmpty((string)serviceName)) {
				return Key.Images.Layers;
			}

			switch ((string)serviceName) {
				case Geospatial.Key.Values.OpenStreetMap:
					return Key.Images.OpenStreetMap;
				case Geospatial.Key.Values.ArcGIS_GlobalImagery:
					return Key.Images.ArcGISGlobalImagery;
				case Geospatial.Key.Values.NearMap:
					return Key.Images.NearMap;
				case Geospatial.Key.Values.ArcGIS_Topographic:
					return Key.Images.ArcGISTopographic;
				case Geospatial.Key.Values.BingMaps_Standard:
					return Key.Images.BingMaps;
				case Geospatial.Key.Values.BingMaps_Aerial:
					return Key.Images.BingMapsAerial;
				case Geospatial.Key.Values.BingMaps_Hybrid:
					return Key.Images.BingMapsHybrid;
			}

			if (string.Equals((string)serviceKind, Geospatial.Key.Values.ArcGIS)) {
				return Key.Images.XYZTiles;
			}

			return Key.Images.Services;

		}

		/// <summary>
		/// Runs as async void, so callers don't wait for it and exceptions are not returned to
		/// them. For ArcGIS services it first awaits portal authorization with the writable
		/// ArcGISOnline settings, when present.
		/// </summary>
		private async void Activate(GeospatialServiceViewModel geospatialServiceViewModel) {

			if (geospatialServiceViewModel is null ||
					string.IsNullOrEmpty(geospatialServiceViewModel.Name) ||
					this.settingsGovernor is null ||
					this.geospatialServicesSettings is null) {
				return;
			}

			var settingsValue = this.settingsGovernor.GetWritableSettings();

			if (string.Equals(geospatialServiceViewModel.ServiceKind, Geospatial.Key.Values.ArcGIS)) {

				var authorization = settingsValue.ArcGISOnline;

				if (authorization is not null) {

					await ArcGISPortalAuthorization
							.AuthorizeAndUpdateSettings(
									authorization, this.settingsGovernor
							);

				}

			}

			var geospatialServices = settingsValue.GeospatialServices;

			if (geospatialServices is null) {
				geospatialServices = new List<IGeospatialServiceSettings>();
			}

			// ToDictionary throws ArgumentException if two services share a name.
			var dictionary = geospatialServices.ToDictionary(s => s.Name);

			// Nothing is written when the chosen service is already active.
			if (dictionary.TryGetValue(geospatialServiceViewModel.Name,
					out var geospatialServiceSettingsItem) &&
					geospatialServiceSettingsItem.IsActive) {
				return;
			}

			// Iterates a snapshot so the loop doesn't enumerate the dictionary it writes to. Only
			// the matching name ends up active: with A active and B chosen, A becomes false and B
			// true.
			foreach (var geospatialService in dictionary.Values.ToList()) {

				geospatialService.IsActive = string.Equals(geospatialService.Name,
						geospatialServiceViewModel.Name);

				dictionary.AddOrUpdate(geospatialService.Name, geospatialService);
			}

			// The rewritten list follows the dictionary's value order; Update publishes the
			// change, which reaches Listen.
			settingsValue.GeospatialServices = dictionary.Values.ToList();
			this.settingsGovernor.Update(settingsValue);

		}

		private void OnInitialize() {

			UpdateMapServices();
		}

		/// <summary>
		/// Only the two web service panes raise notifications; other panes and other event types
		/// are ignored.
		/// </summary>
		private void OnPaneStateChanged(object sender, EventArgs e) {

			var argument = e as PaneStateChangedEventArgs;

			if (argument is not null) {

				if (string.Equals(argument.PaneKey, PaneIds.WEB_FEATURE_SERVICE_MANAGER)) {

					NotifyOfPropertyChange(Key.Properties.IsWebFeatureManagerActive);

				}
				else if (string.Equals(argument.PaneKey, PaneIds.WEB_SERVICE_FEATURE_INFO)) {

					NotifyOfPropertyChange(Key.Properties.IsWebServiceFeatureInfoActive);

				}

			}

		}

		private void OnSelectionChanged(object sender, SelectionChangedEventArgs e) {

			// The export drop-down shows only when the selection can be exported.
			IsDropDownExport = SelectionUtils.HasExportableSelection(e);
			UpdateExportMenuItems();

		}

		/// <summary>
		/// Reads Project without a null check, so the caller must ensure a project exists.
		/// </summary>
		private void RefreshLayerVisibility() {

			IsBasemapVisible = this.Project.LayerProvider
					.IsLayerVisible(Key.Layers.OpenStreetMap);
		}

		/// <summary>
		/// Queued at ApplicationIdle on the UI thread, so the menu is rebuilt after pending work
		/// and each call queues its own rebuild.
		/// </summary>
		private void UpdateExportMenuItems() {
			Execute.BeginOnUIThread(addExportMenuItems, System.Windows.Threading.DispatcherPriority.ApplicationIdle);
		}

		private void UpdateMapServices() {

			// Kept before the rebuild so the previous choice can be restored if no service is
			// marked active.
			var selectedMapServiceName = SelectedItem?.Name;

			// If the settings have no service list, the current items stay as they are.
			this.geospatialServicesSettings = this.settingsGovernor.Current.GeospatialServices;

			if (this.geospatialServicesSettings is null) {
				return;
			}

			using (var appender = new BindableCollectionAppender<GeospatialServiceViewModel>(MapServicesItems)) {
				appender.Clear();

				var predefinedServices = new List<IGeospatialServiceSettings>();
				var customServices = new List<IGeospatialServiceSettings>();

				// Only WMS, WMTS, XYZTiles and ArcGIS services are listed.
				var servicesList = this.geospatialServicesSettings
						.Where(s => string.Equals(s.ServiceKind, Geospatial.Key.Values.WMS) ||
								string.Equals(s.ServiceKind, Geospatial.Key.Values.WMTS) ||
								string.Equals(s.ServiceKind, Geospatial.Key.Values.XYZTiles) ||
								string.Equals(s.ServiceKind, Geospatial.Key.Values.ArcGIS));

				using (var serviceListIterator = servicesList.GetEnumerator()) {
					while (serviceListIterator.MoveNext()) {

						var geospatialSetting = serviceListIterator.Current;

						if (!ServiceManager.Instance.IsPredefinedService(geospatialSetting)) {
							customServices.Add(geospatialSetting);
							continue;
						}

						// Predefined services appear only with a maintenance license; custom
						// services always appear.
						if (LicenseMonitor.Instance.HasMaintenance() is false) {
							continue;
						}

						predefinedServices.Add(geospatialSetting);

					}
				}

				// Predefined services keep their settings order and come first, followed by custom
				// services sorted by name with NaturalStringComparer.DefaultInstance.
				var appendedList = predefinedServices.Concat(customServices.OrderBy(s => s.Name,
						NaturalStringComparer.DefaultInstance));

				foreach (var geospatialServiceSettings in appendedList) {

					var viewModel = new GeospatialServiceViewModel(
							geospatialServiceSettings.Name,
							string.IsNullOrEmpty(geospatialServiceSettings.Title) ? geospatialServiceSettings.Name : geospatialServiceSettings.Title,
							GetImageKey(geospatialServiceSettings.Name, geospatialServiceSettings.ServiceKind),
							geospatialServiceSettings.ServiceKind);

					viewModel.IsSelected = geospatialServiceSettings.IsActive;

					appender.Add(viewModel);
				}

			}

			NotifyOfPropertyChange(Key.Properties.CanToggleBasemap);

			if (MapServicesItems.Count == 0) {
				return;
			}

			// Picks the service flagged active, else the previously selected name, else the first
			// item. Assigning SelectedItem can then call Activate.
			var geospatialServiceViewModel = this.mapServicesItems.FirstOrDefault(
					t => t.IsSelected);

			if (geospatialServiceViewModel is null) {

				geospatialServiceViewModel = this.mapServicesItems.FirstOrDefault(
						t => string.Equals(selectedMapServiceName, t.Name));

				if (geospatialServiceViewModel is null) {
					geospatialServiceViewModel = this.mapServicesItems.FirstOrDefault();
				}

			}

			SelectedItem = geospatialServiceViewModel;
		}

		/// <summary>
		/// Without a document context the menu is left empty. Both entries run
		/// SaveAsArcGISOnlineMap and differ only in their parameters: all features, or the
		/// selection with an empty special directory key.
		/// </summary>
		void addExportMenuItems() {

			using (var appender = new BindableCollectionAppender<ContextMenuItemViewModel>(ExportArcGISOnlineItems)) {

				//Appending elements to the Menu Item Collection
				appender.Clear();

				if (this.DocumentContext is not null) {
					appender.Add(new ContextMenuItemViewModel(
							Components.Properties.Resources.RibbonTabHomeGroupDataViewModel_Export_All,
							Key.Commands.Download,
							Key.ToolTips.ExportAllFeatures,
							ApplicationCommand.Create(
									ApplicationCommandKeys.SaveAsArcGISOnlineMap),
							new ExportParameters(this.DocumentContext),
							null)
					);
					appender.Add(new ContextMenuItemViewModel(
							Components.Properties.Resources.RibbonTabHomeGroupDataViewModel_Export_Selection,
							Key.Commands.SelectAsset,
							Key.ToolTips.ExportSelected,
							ApplicationCommand.Create(
									ApplicationCommandKeys.SaveAsArcGISOnlineMap),
							new ExportParameters(this.DocumentContext, exportSelection: true, specialDirectoryKey: string.Empty),
							null)
					);
				}

			}

			// Notifies even when the items did not change, so bindings re-read the collection
			// after each rebuild.
			NotifyOfPropertyChange(Key.Properties.ExportArcGISOnlineItems);

		}

	}

}
