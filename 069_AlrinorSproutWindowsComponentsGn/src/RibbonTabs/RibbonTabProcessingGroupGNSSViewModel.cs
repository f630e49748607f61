/*
 * Drives the GNSS processing group of a ribbon by exposing commands, menu collections and flags
 * for the view to bind to. Project activation attaches a document context, subscribes to its
 * selection changes and to GNSS settings refreshes, and loads a writable copy of the GNSS
 * settings; deactivation undoes these steps and clears the context. Selection changes work out the
 * selected processing result and positions, rebuild the report menu and schedule a refresh of the
 * virtual RINEX menu. The antenna calibration menu is built from the project and global catalog
 * antennas, and choosing an entry writes to the held settings copy and saves it through the
 * mediator. Most menu refreshes are posted to the UI thread at idle priority, so the bound
 * properties change after the triggering event has returned.
 */
namespace Alrinor.Sprout.Windows.Components.Gnss.RibbonTabs
{
    using global::Caliburn.Micro;
    using Contracts;
    using ComponentModel;
    using Core.Modularity;
    using Dom;
    using Dom.Gnss;
    using Dom.Persistence.Settings;
    using Geometry;
    using Interactivity;
    using Licensing;
    using Math;
    using Model;
    using NLog;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Input;
    using Utility;
    using Utility.Events;
    using ViewModels;
    using Windows;
    using Windows.Components.ContextMenu;
    using Workspace;
    using Workspace.Project;
    using Workspace.Session;
    using LicenseManager = Licensing.LicenseManager;
    using RibbonGroupViewModel = Alrinor.Sprout.Windows.ViewModels.RibbonGroupViewModel;
    using CommandParameters = Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
    using Alrinor.Sprout.Extensions;
    using ServiceProvider = Alrinor.Sprout.Core.Modularity.ServiceProvider;
    using Alrinor.Sprout.Windows.ViewModels;

    /// <summary>
    /// The view model for <see cref="RibbonTabProcessingGroupGNSS"/>.
    /// </summary>
    public sealed class RibbonTabProcessingGroupGNSSViewModel : RibbonGroupViewModel, IHandle<ProjectPostActivatedEventArgs>, IHandle<ProjectDeactivatingEventArgs>, IHandle<GlobalCatalogChangedEventArgs>, IHandle<ModelChangedEventArgs>, IWeakEventListener<ISettingsChangedEventArgs<ServiceSettings>>
    {
        #region Static Fields

        /// <summary>
        /// Resolved from the service provider on first use and then shared by every instance; it
        /// turns an activated project into its document context.
        /// </summary>
        private static readonly Lazy<IDocumentContextManager> DocumentContextManager = new Lazy<IDocumentContextManager>(() => ServiceProvider.Current.GetExport<IDocumentContextManager>().Value);

        #endregion Static Fields

        #region Fields

        /// <summary>
        /// Runs a GNSS download; it can execute only while a project is active, and its parameter
        /// is the download method carried by each download menu item.
        /// </summary>
        private readonly DelegateCommand downloadDataCommand;

        /// <summary>
        /// Holds the manual and automatic download entries, both added in the constructor, so the
        /// lazy value is created during construction.
        /// </summary>
        private readonly Lazy<BindableCollection<ContextMenuItemViewModel>> downloadMethodItems;

        /// <summary>
        /// Selects the active project's GNSSSettings; it supplies the settings copy in gnssSettings
        /// and receives saves through Save.
        /// </summary>
        private readonly ActiveProjectSettingMediator<GNSSSettings> gnssSettingsMediator;

        // Workaround for an internal Telerik problem. The Telerik MenuItems CommandParameter property does not follow the CanExecute requests on its Command property.
        // When its the parameter is not set, it will retrieve CommandParameter from the DataContxt.
        private readonly DelegateCommand setGNSSAntennaCalibrationCommand;

        /// <summary>
        /// Service settings source; subscribing to its event aggregator is what routes Ellipse
        /// service host and port changes to Listen.
        /// </summary>
        private readonly ISettingGovernor<ServiceSettings> settingsGovernor;

        /// <summary>
        /// Last method passed to DownloadData; it changes only through the private setter, which
        /// raises a notification only when the value actually changes.
        /// </summary>
        private CommandParameters.GNSSDownloadMethod currentDownloadMethod;

        private NodeViewModel<ContextMenuItemViewModel> gnssCreateAndDownloadVirtualRinexData;

        /// <summary>
        /// Writable copy of the GNSS settings, or a clone of the defaults when the project has
        /// none; antenna calibration choices are written into it before being saved.
        /// </summary>
        private GNSSSettings gnssSettings;

        /// <summary>
        /// Display text for the current calibration, built either from the settings on refresh or
        /// from the chosen calibration's set name.
        /// </summary>
        private string selectedAntennaCalibrationSet;

        /// <summary>
        /// Non-group positions from the last selection change; CanCreateReport reads it.
        /// </summary>
        private IEnumerable<IGNSSPosition> selectedGNSSPositions;

        /// <summary>
        /// Processing result from the last selection change, either selected directly or taken from
        /// a selection extension.
        /// </summary>
        private IGNSSProcessingResult selectedGNSSProcessingResult;

        private readonly BindableCollection<ContextMenuItemViewModel> antennaCalibrationSets;

        /// <summary>
        /// Context of the active project; it is null while no project is active, and several menu
        /// updates check for that.
        /// </summary>
        private IDocumentContext documentContext;

        private NodeViewModel<ContextMenuItemViewModel> gnssProcessMenuItems;

        /// <summary>
        /// Written only by UpdateProcessMenuItems, which raises the notification itself because the
        /// setter does not.
        /// </summary>
        private bool hasGNSSProcessingSelection;

        /// <summary>
        /// Report menu entries, cleared and refilled on each selection change.
        /// </summary>
        private readonly BindableCollection<NodeViewModel> reports;

        #endregion Fields

        #region Constructors

        public RibbonTabProcessingGroupGNSSViewModel()
        {           
            this.Text = Properties.Resources.RibbonTab_Processing_Group_GNSS;
            this.ImageKey = "GNSSProcessingGroupLarge";

            this.downloadMethodItems = new Lazy<BindableCollection<ContextMenuItemViewModel>>(() => new BindableCollection<ContextMenuItemViewModel>());
            this.gnssSettingsMediator = new ActiveProjectSettingMediator<GNSSSettings>(p => p.GNSSSettings);

            this.antennaCalibrationSets = new BindableCollection<ContextMenuItemViewModel>();

            this.reports = new BindableCollection<NodeViewModel>();

            // Subscribes to project activation, project deactivation, global catalog and model
            // change messages, each of which is handled by an explicit IHandle implementation
            // below.
            ServiceProvider.Current.GetExport<IEventAggregator>().Value.Subscribe(this);      // Register for global events

            this.setGNSSAntennaCalibrationCommand = new DelegateCommand(this.SetGNSSAntennaCalibration, this.CanSetGNSSAntennaCalibration);
            // Can execute only while a project is active; the parameter is not inspected here,
            // because DownloadData ignores anything that is not an enum.
            this.downloadDataCommand = new DelegateCommand(this.DownloadData, param => ProjectPerspective.HasActiveProject);

            {
                // Both download entries share DownloadDataCommand and differ only in the enum
                // value they pass as the command parameter.
                var item = new ContextMenuItemViewModel(
                    Properties.Resources.RibbonTab_Processing_Group_GNSS_GNSSDownload_Manual,
                    "GNSSDownloadSmall",
                    DownloadDataCommand,
                    CommandParameters.GNSSDownloadMethod.Manual);

                this.downloadMethodItems.Value.Add(item);
            }

            {
                var item = new ContextMenuItemViewModel(
                        Properties.Resources.RibbonTab_Processing_Group_GNSS_GNSSDownload_Automatic,
                        "GNSSDownloadAndProcessSmall",
                        DownloadDataCommand,
                        CommandParameters.GNSSDownloadMethod.Automatic);

                this.downloadMethodItems.Value.Add(item);
            }

            this.settingsGovernor = SettingGovernor.Get<ServiceSettings>();

            this.settingsGovernor.EventAggregator.Subscribe(this);                             // Register for service settings change events

            this.Bind();
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Gets the available AntennaCalibrationSets.
        /// </summary>
        public BindableCollection<ContextMenuItemViewModel> AntennaCalibrationSets
        {
            get
            {
                return this.antennaCalibrationSets;
            }
        }

        public bool CanCreateReport
        {
            get
            {
                // Reports can be created only when the project is ready and either positions with
                // coordinates or a processing result are selected.
                var projectIsReady = Interactivity.ProjectCommandEnforcer.IsProjectReady();
                if (!projectIsReady)
                {
                    return false;
                }

                var gnssPositions = this.SelectedGNSSPositions;
                // When positions are selected, at least one of them must have XYZ, and the
                // processing result is not consulted; for example, two selected positions without
                // coordinates give false even if a result is also selected.
                if (gnssPositions != null && gnssPositions.Any())
                {
                    return gnssPositions.Any(gnssPosition => gnssPosition.HasXYZ());
                }

                var gnssProcessingResult = this.SelectedGNSSProcessingResult;
                return gnssProcessingResult != null;
            }
        }

        public CommandParameters.CreateGNSSVRSCommandParameters CreateGNSSVRSParameters
        {
            get
            {
                // Returns a new parameter object on each read, or null while no project context is
                // attached.
                return this.DocumentContext != null ? new CommandParameters.CreateGNSSVRSCommandParameters(this.DocumentContext) : null;
            }
        }

        /// <summary>
        /// Gets the current download method for GNSS data. This can be either download manually or download automatically by maion computer command.
        /// </summary>
        public CommandParameters.GNSSDownloadMethod CurrentDownloadMethod
        {
            get
            {
                return this.currentDownloadMethod;
            }

            private set
            {
                if (this.currentDownloadMethod == value)
                {
                    return;
                }

                this.currentDownloadMethod = value;
                this.NotifyOfPropertyChange("CurrentDownloadMethod");
            }
        }

        public string CurrentProcessingDescription
        {
            get
            {
                // Reads the processing mode from the context's current GNSS settings, not from the
                // gnssSettings copy; the advanced text is shown only for ProcessAndAnalyse when a
                // processing selection exists, and the standard text in every other case.
                if (HasGNSSProcessingSelection && this.DocumentContext?.GNSSSettings?.Current is {} gnssSettings)
                {
                    return
                        gnssSettings.ProcessingMode == GNSSProcessingMode.ProcessAndAnalyse
                            ? Properties.Resources.RibbonTab_Processing_Group_GNSS_Process_Advanced_Description
                            : Properties.Resources.RibbonTab_Processing_Group_GNSS_Process_Standard_Description;
                }

                return Properties.Resources.RibbonTab_Processing_Group_GNSS_Process_Standard_Description;
            }
        }

        public string CurrentProcessingText
        {
            get
            {
                // Follows the same rule as CurrentProcessingDescription, but returns the title
                // texts.
                if (HasGNSSProcessingSelection && this.DocumentContext?.GNSSSettings?.Current is { } gnssSettings)
                {
                    return
                        gnssSettings.ProcessingMode == GNSSProcessingMode.ProcessAndAnalyse
                            ? Properties.Resources.RibbonTab_Processing_Group_GNSS_Process_Advanced_Title
                            : Properties.Resources.RibbonTab_Processing_Group_GNSS_Process_Standard_Title;
                }

                return Properties.Resources.RibbonTab_Processing_Group_GNSS_Process_Standard_Title;
            }
        }

        /// <summary>
        /// Gets the <see cref="DocumentContext"/> the group is assigned to.
        /// </summary>
        public IDocumentContext DocumentContext
        {
            get
            {
                return this.documentContext;
            }

            private set
            {
                // Raises no change notification; after activation and deactivation the handlers
                // call Refresh so that bindings pick up the new context.
                this.documentContext = value;
            }
        }

        /// <summary>
        /// Gets the command to download GNSS data using the download method as parameter.
        /// </summary>
        public ICommand DownloadDataCommand
        {
            get
            {
                return this.downloadDataCommand;
            }
        }

        /// <summary>
        /// Gets the available download methods.
        /// </summary>
        public BindableCollection<ContextMenuItemViewModel> DownloadMethods
        {
            get
            {
                return this.downloadMethodItems.Value;
            }
        }

        public bool GNSSAntennaSelectionEnabled
        {
            get
            {
                // Requires a ready project, an attached context and the license flag; all three
                // are read fresh on each get.
                return Interactivity.ProjectCommandEnforcer.IsProjectReady() && this.DocumentContext != null && this.HasLicense;
            }
        }

        public NodeViewModel<ContextMenuItemViewModel> GNSSCreateAndDownloadVirtualRinexData
        {
            get
            {
                return this.gnssCreateAndDownloadVirtualRinexData;
            }

            set
            {
                // The reference check prevents repeat notifications when the same node is assigned
                // again, for example null while no track is selected.
                if (ReferenceEquals(this.gnssCreateAndDownloadVirtualRinexData, value))
                {
                    return;
                }

                this.gnssCreateAndDownloadVirtualRinexData = value;

                this.NotifyOfPropertyChange("GNSSCreateAndDownloadVirtualRinexData");
                // The two dependent flags are computed from this field, so they are notified here
                // instead of having their own setters.
                this.NotifyOfPropertyChange("IsVirtualRinexDownloadEnabled");                 // It is fully dependent and does not require implement the pattern.
                this.NotifyOfPropertyChange("HasMultipleVirtualRinexDownloadOptions");
            }
        }

        /// <summary>
        /// The object used to create the item menu for <see cref="RibbonTabGNSS.ProcessToolButton"/>.
        /// </summary>
        public NodeViewModel<ContextMenuItemViewModel> GNSSProcessMenuItems
        {
            get
            {
                return this.gnssProcessMenuItems;
            }

            private set
            {
                // Raises no notification; UpdateProcessMenuItems raises it after assigning.
                this.gnssProcessMenuItems = value;
            }
        }

        public bool HasGNSSProcessingSelection
        {
            get
            {
                return this.hasGNSSProcessingSelection;
            }

            private set
            {
                if (this.hasGNSSProcessingSelection == value)
                {
                    return;
                }

                this.hasGNSSProcessingSelection = value;
            }
        }

        /// <summary>
        /// Gets a value that indicates if both options for GNSS virtual rinex download are avaliable.
        /// </summary>
        public bool HasMultipleVirtualRinexDownloadOptions
        {
            get
            {
                // True only for a node with at least two children; null gives false.
                return this.gnssCreateAndDownloadVirtualRinexData == null ? false : this.gnssCreateAndDownloadVirtualRinexData.Children.Count > 1;
            }
        }

        /// <summary>
        /// Gets a value that indicates if the GNSS Virtual Rinex data download is enabled.
        /// </summary>
        public bool IsVirtualRinexDownloadEnabled
        {
            get
            {
                return this.gnssCreateAndDownloadVirtualRinexData != null;
            }
        }

        public bool IsVisibleEllipseNeoButton
        {
            get
            {
                // Evaluated on every get, so it reflects the installation state at the moment the
                // binding reads it.
                return Assembly.IsInstalledEllipseNeo();
            }
        }

        /// <summary>
        /// Gets the Reports summary menu items.
        /// </summary>
        public BindableCollection<NodeViewModel> Reports
        {
            get
            {
                return this.reports;
            }
        }

        /// <summary>
        /// Gets or sets the selected AntennaCalibrationSet.
        /// </summary>
        public string SelectedAntennaCalibrationSet
        {
            get
            {
                return this.selectedAntennaCalibrationSet;
            }

            set
            {
                if (!object.Equals(value, this.selectedAntennaCalibrationSet))
                {
                    this.selectedAntennaCalibrationSet = value;
                    this.NotifyOfPropertyChange("SelectedAntennaCalibrationSet");
                }
            }
        }

        public IEnumerable<IGNSSPosition> SelectedGNSSPositions
        {
            get
            {
                return this.selectedGNSSPositions;
            }

            set
            {
                // OnSelectionChanged passes a new deferred query on each call, so in practice this
                // check rarely stops an assignment.
                if (object.Equals(value, this.selectedGNSSPositions))
                {
                    return;
                }

                this.selectedGNSSPositions = value;
                this.NotifyOfPropertyChange("SelectedSconObjects");
            }
        }

        public IGNSSProcessingResult SelectedGNSSProcessingResult
        {
            get
            {
                return this.selectedGNSSProcessingResult;
            }

            set
            {
                if (object.Equals(value, this.selectedGNSSProcessingResult))
                {
                    return;
                }

                this.selectedGNSSProcessingResult = value;
                this.NotifyOfPropertyChange("SelectedGNSSProcessingResult");
            }
        }

        #endregion Properties

        #region Methods

        public override bool IsLicenseAvailable()
        {
            // Tries the single-frequency feature first and falls back to the dual-frequency
            // feature, so either license is enough.
            if (LicenseManager.Instance.TryCheckOut(Branding.Product.Features.Processing_GNSS_Single))
            {
                return true;
            }

            return LicenseManager.Instance.TryCheckOut(Branding.Product.Features.Processing_GNSS_Dual);
        }

        /// <summary>
        /// Event handler for service setting changes
        /// </summary>
        /// <param name="sender">The sender of the change.</param>
        /// <param name="message">The change event message.</param>
        public void Listen(object sender, ISettingsChangedEventArgs<ServiceSettings> message)
        {
            // Only changes to the Ellipse service host or port affect the virtual RINEX menu, so
            // other service setting changes are ignored.
            if (message.ModifiedProperties.Contains("EllipseServiceHost")
                || message.ModifiedProperties.Contains("EllipseServicePort"))
            {
                this.UpdateGnssDownloadVirtualRinexDataMenuItems();
            }
        }

        void IHandle<GlobalCatalogChangedEventArgs>.Handle(GlobalCatalogChangedEventArgs message)
        {
            // Only update the ContextMenu
            if (message.GlobalCatalogId != "MAIN")
            {
                return;
            }

            // Only antenna changes alter the calibration list; the rebuild is deferred to the UI
            // thread because the menu collection is bound by the view.
            if (message.AnyChangesOfType<GNSSAntenna>())
            {
                Execute.DeferOnUIThread(this.UpdateCalibrationSetContextMenu);
            }
        }

        void IHandle<ModelChangedEventArgs>.Handle(ModelChangedEventArgs message)
        {
            // On project load or changes of antennas
            if (message.Reload || message.AnyChangesOfType<GNSSAntenna>())
            {
                Execute.DeferOnUIThread(this.UpdateCalibrationSetContextMenu);
            }

            // Refresh GNSS menus
            if (message.Reload)
            {
                // After a reload the process menu is always rebuilt, so the checks on modified
                // settings below are skipped.
                this.UpdateProcessMenuItems();
                return;
            }

            if (message.ModifiedSettings == null)
            {
                return;
            }

            // Without a GNSSSettings entry in the modified settings, nothing that affects the
            // process menu has changed.
            if (!message.ModifiedSettings.TryGetValue("GNSSSettings", out var modifiedProperties))
            {
                return;
            }

            // Rebuilds the process menu only when a modified GNSS property is named
            // EllipseServiceHost or EllipseService.
            var gnssPropertiesChanged = modifiedProperties.Any(p => p.ModifiedProperty.Property.Name == "EllipseServiceHost" || p.ModifiedProperty.Property.Name == "EllipseService");

            if (gnssPropertiesChanged)
            {
                this.UpdateProcessMenuItems();
            }
        }

        void IHandle<ProjectDeactivatingEventArgs>.Handle(ProjectDeactivatingEventArgs message)
        {
            // Unsubscribes before reloading the settings, so a refresh raised during deactivation
            // does not reach OnGNSSSettingsRefreshed.
            this.gnssSettingsMediator.Refreshed.Unsubscribe(this.OnGNSSSettingsRefreshed);
            this.gnssSettings = this.gnssSettingsMediator.Settings != null ? this.gnssSettingsMediator.Settings.GetWritableSettings() : this.gnssSettingsMediator.DefaultSettings.CreateWritableClone();

            if (this.DocumentContext == null)
            {
                return;
            }

            // Detaches the selection handler before dropping the context, so the old project's
            // selection no longer updates this group.
            this.DocumentContext.SelectionManager.SelectionChanged -= OnSelectionChanged;

            this.DocumentContext = null;
            // With the context now null, the queued update sets the virtual RINEX node to null.
            this.UpdateGnssDownloadVirtualRinexDataMenuItems();

            // The calibration menu rebuild now uses only the global catalog, and Refresh
            // renotifies every bound property.
            Execute.DeferOnUIThread(() =>
            {
                this.UpdateCalibrationSetContextMenu();
                this.Refresh();
            });
        }

        void IHandle<ProjectPostActivatedEventArgs>.Handle(ProjectPostActivatedEventArgs message)
        {
            {
                // The context must be set before the selection handler and the menu updates below,
                // since all of them read it.
                this.DocumentContext = DocumentContextManager.Value.GetProjectDocumentContext(message.Project);
                this.DocumentContext.SelectionManager.SelectionChanged += OnSelectionChanged;

                this.gnssSettingsMediator.Refreshed.Subscribe(this.OnGNSSSettingsRefreshed);

                // Takes a writable copy so that calibration choices can be edited and then saved;
                // when the project has no settings, a clone of the defaults is used instead.
                this.gnssSettings = this.gnssSettingsMediator.Settings != null ? this.gnssSettingsMediator.Settings.GetWritableSettings() : this.gnssSettingsMediator.DefaultSettings.CreateWritableClone();
            }

            this.UpdateGnssDownloadVirtualRinexDataMenuItems();

            // The calibration rebuild also picks a default calibration when the loaded settings
            // match none of the listed ones.
            Execute.DeferOnUIThread(() =>
            {
                this.UpdateCalibrationSetContextMenu();
                this.Refresh();
            });
        }

        private static void AddInstanceOrDescendants(Windows.BindableCollectionAppender<NodeViewModel> bindableCollectionAppender, object nodeViewModel)
        {
            if (nodeViewModel == null)
            {
                return;
            }

            // The argument must be a NodeViewModel, otherwise the cast throws; a node without
            // children is added as it is, while a node with children contributes its non-null
            // descendants.
            var root = (NodeViewModel)nodeViewModel;
            if (!root.HasItems)
            {
                bindableCollectionAppender.Add(root);
                return;
            }

            bindableCollectionAppender.AddRange(root.Descendants().WhereNotNull());
        }

        /// <summary>
        /// Saves the settings to the project.
        /// </summary>
        /// <param name="settingsMediator">the <see cref="ActiveProjectSettingMediator{GNSSSettings}"/></param>
        /// <param name="setting">the settings</param>
        private static void Save<T>(ActiveProjectSettingMediator<T> settingsMediator, T setting)
            where T : PersistenceSettings, new()
        {
            // When the mediator has no project settings, the null-conditional call makes this a
            // no-op and nothing is saved.
            settingsMediator.Settings?.Update(setting);
        }

        private bool CanSetGNSSAntennaCalibration(object arg)
        {
            // Enables a menu entry only when its parameter is a calibration, which pairs with the
            // Telerik note on the command field.
            return arg is IGNSSAntennaCalibration;
        }

        private void DownloadData(object param)
        {
            // Parameters that are not enums are ignored, so a call without a download method does
            // nothing.
            if (!(param is Enum))
            {
                return;
            }

            var method = (CommandParameters.GNSSDownloadMethod)param;

            // Records the choice before running the command, so CurrentDownloadMethod shows the
            // last method used.
            this.CurrentDownloadMethod = method;

            {
                // Runs the application command DownloadGNSSData with parameters that carry the
                // current context and the chosen method.
                ICommand command = ApplicationCommand.Create("DownloadGNSSData", false);

                var commandParameters = new CommandParameters.DownloadGNSSDataCommandParameters(this.DocumentContext);
                commandParameters.GnssDownloadMethod = method;

                command.Execute(commandParameters);
            }
        }

        private void OnGNSSSettingsRefreshed(object sender, ISettingsRefreshedEventArgs<GNSSSettings> arg)
        {
            // Reloads the writable copy the same way activation does, so earlier unsaved edits to
            // the copy are replaced.
            this.gnssSettings = this.gnssSettingsMediator.Settings != null ? this.gnssSettingsMediator.Settings.GetWritableSettings() : this.gnssSettingsMediator.DefaultSettings.CreateWritableClone();

            // Missing processing parameters fall back to a new default instance, so the display
            // text can always be built.
            var processingParameters = this.gnssSettings.ProcessingParameters ?? new GNSSProcessingParameters();
            var antennaCorrectionKind = processingParameters.AntennaCalibrationCorrectionKind;

            var agency = processingParameters.AntennaCalibrationAgency;

            // With no agency the text is the translated correction kind alone; otherwise it is the
            // agency, a dash and the kind, for example agency A with a kind translated as K gives
            // "A - K".
            this.SelectedAntennaCalibrationSet = string.IsNullOrEmpty(agency) ? antennaCorrectionKind.GetTranslation() : $"{agency} - {antennaCorrectionKind.GetTranslation()}";

            this.Refresh();
        }

        private void OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // A processing result selected directly takes precedence; otherwise the first one
            // found through a selection extension in the loop below is used.
            IGNSSProcessingResult newValue = e.SelectedEntities.OfType<IGNSSProcessingResult>().FirstOrDefault();

            List<IGNSSPosition> positions = new List<IGNSSPosition>();

            // Walks the enumerator by hand and disposes it in the finally block, which does the
            // same as a foreach.
            var selectionExtensions = e.SelectedItems.GetEnumerator();

            try
            {
                while (selectionExtensions.MoveNext())
                {
                    var selectedItem = selectionExtensions.Current;

                    if (selectedItem.Entity is GNSSPosition gnssPosition
                        && selectedItem.SelectionExtension is GnssPositionSelectionExtension selectionExtension)
                    {
                        if (newValue == null)
                        {
                            newValue = selectionExtension.GnssProcessingResult;
                        }

                        // A position group with a kernel result expands to that result's
                        // positions; any other position, including a group without a kernel
                        // result, is added as it is.
                        if (gnssPosition.IsPositionGroup() && selectionExtension.GnssKernelResult != null)
                        {
                            positions.AddRange(selectionExtension.GnssKernelResult.Positions);
                        }
                        else
                        {
                            positions.Add(gnssPosition);
                        }

                        continue;
                    }

                    // Items that are neither GNSS positions with an extension nor kernel results
                    // carry no positions and are skipped.
                    if (!(selectedItem.Value is IGNSSKernelResult))
                    {
                        continue;
                    }

                    if (!(selectedItem.SelectionExtension is GNSSKernelResultSelectionExtension kernelResultSelectionExtension))
                    {
                        continue;
                    }

                    if (newValue == null)
                    {
                        newValue = kernelResultSelectionExtension.GNSSProcessingResult;
                    }

                    var kernelResult = kernelResultSelectionExtension.GNSSKernelResult;
                    // When the extension marks the result as static processed as kinematic, the
                    // positions come from that variant instead; a null variant is skipped below.
                    if (kernelResultSelectionExtension.StaticAsKinematic)
                    {
                        kernelResult = kernelResult.StaticAsKinematic;
                    }

                    if (kernelResult != null)
                    {
                        positions.AddRange(kernelResult.Positions);
                    }
                }
            }
            finally
            {
                if (selectionExtensions != null)
                {
                    selectionExtensions.Dispose();
                }
            }

            // Both selections are set before the report rebuild, because CanCreateReport reads
            // them.
            this.SelectedGNSSProcessingResult = newValue; // Also the report has a link to the selected processing result.

            // Ribbon GNSS selection and Context Menu GNSS button
            this.SelectedGNSSPositions = positions.Where(pos => !pos.IsPositionGroup());

            //   Reports
            using (var bindableCollectionAppender = new Windows.BindableCollectionAppender<NodeViewModel>(this.Reports))
            {
                // The report menu is emptied on every selection change and refilled only when a
                // report can be created.
                bindableCollectionAppender.Clear();

                if (this.CanCreateReport)
                {
                    AddInstanceOrDescendants(bindableCollectionAppender, EntityContextMenuFactory.NewGNSSProcessingReportMenuItem(this.DocumentContext, this.SelectedGNSSProcessingResult, positions.Count == 0 ? null : positions));
                }
            }

            // CanCreateReport has no backing field, so its change is announced here once the
            // selection is known.
            this.NotifyOfPropertyChange("CanCreateReport");
            this.UpdateGnssDownloadVirtualRinexDataMenuItems();
        }

        private void SetGNSSAntennaCalibration(object obj)
        {
            var calibration = obj as IGNSSAntennaCalibration;

            if (calibration == null)
            {
                return;
            }

            // Without loaded settings there is nowhere to store the choice, so the call does
            // nothing.
            var processingParameters = this.gnssSettings?.ProcessingParameters;
            if (processingParameters == null)
            {
                return;
            }

            // Selecting the calibration that is already active neither changes the display text
            // nor saves.
            if (processingParameters.AntennaCalibrationCorrectionKind == calibration.CorrectionKind
                && processingParameters.AntennaCalibrationAgency == calibration.Agency)
            {
                return;
            }

            // Edits the processing parameters inside the writable copy in place; Save then pushes
            // the whole copy to the project settings.
            processingParameters.AntennaCalibrationCorrectionKind = calibration.CorrectionKind;

            processingParameters.AntennaCalibrationAgency = calibration.Agency;

            this.SelectedAntennaCalibrationSet = calibration.GetGNSSAntennaCalibrationSetName();
            Save(this.gnssSettingsMediator, this.gnssSettings);
        }

        private void UpdateCalibrationSetContextMenu()
        {
            // Antenna Calibration Set
            var antennaCalibrations = new HashSet<IGNSSAntennaCalibration>(GNSSAntennaCalibrationSetNameComparer.Instance);

            using (var bindableCollectionAppender = new Windows.BindableCollectionAppender<ContextMenuItemViewModel>(this.AntennaCalibrationSets))
            {
                bindableCollectionAppender.Clear();

                // Project Catalog
                if (this.DocumentContext != null)
                {
                    // Project antennas are collected only while a context is attached; after
                    // deactivation the menu holds global catalog entries alone.
                    antennaCalibrations.AddRange(this.DocumentContext.QueryCache.GNSSAntennas.SelectMany(r => r.Calibrations));
                }

                // Global Catalog
                {
                    var session = SessionManager.Instance.ActiveSession;
                    // The global catalog is the session entry MAIN; it is skipped when there is no
                    // session or the catalog has been disposed.
                    var globalCatalog = session == null ? null : (GlobalPerspective)session["MAIN"];
                    if (globalCatalog != null && !globalCatalog.IsDisposed)
                    {
                        antennaCalibrations.AddRange(globalCatalog.QueryCache.GNSSAntennas.SelectMany(r => r.Calibrations));
                    }
                }

                // Menu entries are sorted by set name, and each entry passes its calibration as
                // the command parameter.
                foreach (var calibration in antennaCalibrations.OrderBy(c => c.GetGNSSAntennaCalibrationSetName()))
                {
                    bindableCollectionAppender.Add(new ContextMenuItemViewModel(calibration.GetGNSSAntennaCalibrationSetName(), "AntennaSmall", this.setGNSSAntennaCalibrationCommand, calibration));
                }
            }

            var processingParameters = this.gnssSettings?.ProcessingParameters;
            if (processingParameters == null)
            {
                return;
            }

            // When the configured agency and correction kind match a listed calibration, the
            // settings are left unchanged.
            if (antennaCalibrations.Any(c => string.Equals(processingParameters.AntennaCalibrationAgency, c.Agency)
                && processingParameters.AntennaCalibrationCorrectionKind == c.CorrectionKind))
            {
                return;
            }

            // Prefers a calibration whose agency is DefaultAgency and otherwise takes the first
            // one in the set's own enumeration order, not the alphabetical menu order; with no
            // calibrations this is null, and SetGNSSAntennaCalibration then does nothing.
            var defaultAntennaCalibration = antennaCalibrations.FirstOrDefault(c => string.Equals("DefaultAgency", c.Agency)) ?? antennaCalibrations.FirstOrDefault();

            SetGNSSAntennaCalibration(defaultAntennaCalibration);
        }

        private void UpdateGnssDownloadVirtualRinexDataMenuItems()
        {
            // Queued at application idle priority, so the check runs after pending UI work and
            // reads the selection as it is by then.
            Execute.BeginOnUIThread(() =>
            {
                // The node is built only with an active, undisposed project perspective and at
                // least one GNSS track selected; in every other case it is cleared.
                if (ProjectPerspective.HasActiveProject &&
                    this.DocumentContext?.Perspective != null &&
                    !this.DocumentContext.Perspective.IsDisposed &&
                    this.DocumentContext.SelectionManager.IsTypeSelected<IGNSSTrack>())
                {
                    this.GNSSCreateAndDownloadVirtualRinexData = EntityContextMenuFactory.NewGNSSDownloadVirtualRinexNodeViewModel(this.DocumentContext);
                }
                else
                {
                    this.GNSSCreateAndDownloadVirtualRinexData = null;
                }
            }, System.Windows.Threading.DispatcherPriority.ApplicationIdle);
        }

        private void UpdateProcessMenuItems()
        {
            // Queued at idle priority like the virtual RINEX update; when no usable project is
            // active, the previous menu and flags stay as they were.
            Execute.BeginOnUIThread(() =>
            {
                if (ProjectPerspective.HasActiveProject
                    && this.DocumentContext?.Perspective?.IsDisposed == false)
                {
                    this.GNSSProcessMenuItems = EntityContextMenuFactory.NewGNSSProcessingSubMenuItem(this.DocumentContext);
                    // A processing selection exists only when the factory returns a node that has
                    // at least one child.
                    this.HasGNSSProcessingSelection = this.GNSSProcessMenuItems != null && this.GNSSProcessMenuItems.Children.Count > 0;

                    // The setters for the menu and the flag raise no notifications, and both
                    // processing texts depend on the flag, so all four are announced here.
                    this.NotifyOfPropertyChange("GNSSProcessMenuItems");
                    this.NotifyOfPropertyChange("HasGNSSProcessingSelection");
                    this.NotifyOfPropertyChange("CurrentProcessingText");
                    this.NotifyOfPropertyChange("CurrentProcessingDescription");
                }
            }, System.Windows.Threading.DispatcherPriority.ApplicationIdle);
        }

        #endregion Methods
    }
}
