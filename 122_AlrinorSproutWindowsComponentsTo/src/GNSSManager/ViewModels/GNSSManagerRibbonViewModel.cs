using ISite = Alrinor.Sprout.Dom.Features.ISite;
using Caliburn.Micro;

using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Cache;
using Alrinor.Sprout.Utility.Collections;
using Alrinor.Sprout.Utility.Events;
using Alrinor.Sprout.Windows;
using Alrinor.Sprout.Windows.Components.ContextMenu;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Alrinor.Sprout.Windows.Components.DocumentContext;
using Alrinor.Sprout.Windows.Components.Tools.Properties;
// (namespace in no part) using Alrinor.Sprout.Windows.Extensions;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;
using Alrinor.Sprout.Workspace.Session;

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;

using DictionaryExtensions = Alrinor.Sprout.Extensions.DictionaryExtensions;
using SetExtensions = Alrinor.Sprout.Extensions.CollectionExtensions;

namespace Alrinor.Sprout.Windows.Components.Tools.GNSSManager.ViewModels
{
    /// <summary>
    /// Provides the view model for the GNSS related commands in the ribbon.
    /// </summary>
    /// <remarks>
    /// <para>
    /// This class accesses the various commands for creating GNSS antenna calibration sets
    /// which are populated with <see cref="GNSSAntenna"/> elements from the current
    /// selection.
    /// </para>
    /// </remarks>
    public sealed class GNSSManagerRibbonViewModel
      : Screen,
        IWeakEventListener<ProjectPostActivatedEventArgs>,
        IWeakEventListener<ProjectDeactivatedEventArgs>,
        IHandle<GlobalCatalogChangedEventArgs>,
        IHandle<ModelChangedEventArgs>
    {
        #region Private Fields

        private readonly Session activeSession;

        private readonly ICommand addGNSSAntennaCalibrationSetCommand;

        private readonly GlobalPerspective globalPerspective;

        /// <summary>
        /// Contains all <see cref="IGNSSAntennaCalibration"/> that are available using the current document context.
        /// </summary>
        private readonly HashSet<IGNSSAntennaCalibration> gnssAntennaCalibrations;

        private readonly GNSSManagerContext gnssManagerContext;

        private readonly ICommand importGNSSAlmanacCommand;

        private readonly ICommand importGNSSAntennaCommand;

        private readonly ICommand importGNSSGlobalRegionalIonoModelCommand;

        private readonly ICommand importGNSSPreciseEphemerisCommand;

        private bool canAddToGNSSAntennaCalibrationSet;

        private DownloadGNSSDataCommandParameters downloadCommandParameter;

        private GNSSReferenceStationToggleFavouritesParameters favouritesParameter;

        private ProjectPerspective projectPerspective;

        #endregion Private Fields

        #region Private Constructors

        private string agency;

        private AntennaCorrectionKind antennaCorrectionKind;

        private readonly bool canDisplayCopyToGlobal;

        /// <summary>
        /// Creates an instance of this class.
        /// </summary>
        /// <remarks>
        /// <para>
        /// No public API as this class is only used for providing ribbon related stuff and to keep the public footprint of Sprout small.
        /// </para>
        /// </remarks>
        internal GNSSManagerRibbonViewModel(GNSSManagerContext gnssManagerContext)
        {
            this.gnssManagerContext = gnssManagerContext;

            // Decided once at construction; a project-perspective context offers copy to global,
            // and any other context offers copy to project instead.
            this.canDisplayCopyToGlobal = gnssManagerContext.Perspective is ProjectPerspective;

            var comparer = GNSSAntennaCalibrationSetNameComparer.Instance;

            // Calibrations are deduplicated by calibration-set name rather than by reference, so
            // one menu entry appears per set name.
            this.gnssAntennaCalibrations = new HashSet<IGNSSAntennaCalibration>(comparer);

            this.activeSession = SessionManager.Instance.ActiveSession;
            // A session is required, because the project and global perspectives and the project
            // event aggregator are all taken from it.
            if (activeSession == null)
            {
                throw new ActiveSessionRequiredException();
            }

            // May be null when no project is active; it is replaced or cleared by the project
            // activation and deactivation listeners.
            this.projectPerspective = (ProjectPerspective)activeSession.ProjectManager.ActiveProject;

#if OTHER_DOMAIN_VERSION
            this.globalPerspective = (GlobalPerspective)activeSession[SproutConstants.GloalProject];
#endif

            this.addGNSSAntennaCalibrationSetCommand = ApplicationCommand.Create(Properties.Resources.GNSSManager_CommandNew, false);
            this.importGNSSAntennaCommand = new DelegateCommand(this.ExecuteImportGNSSAntennaCommand);
            this.importGNSSAlmanacCommand = new DelegateCommand(this.ExecuteImportGNSSAlmanacCommand);
            this.importGNSSPreciseEphemerisCommand = new DelegateCommand(this.ExecuteImportGNSSPreciseEphemerisSlastCommand);
            this.importGNSSGlobalRegionalIonoModelCommand = new DelegateCommand(this.ExecuteImportGNSSGlobalRegionalIonoModelCommand);

            this.InitializeImportDropDownContent();

            // Created without plannings; HasMultipleGNSSPlanningReports and OpenGNSSPlanningReport
            // depend on the children of this node.
            this.GNSSPlanningReportNodeViewModel = EntityContextMenuFactory.NewGNSSPlanningsReportMenuItem(this.DocumentContext, (IEnumerable<IGNSSPlanning>)null);
        }

        #endregion Private Constructors

        #region Public Properties

        /// <summary>
        /// Gets the agency for the <see cref="SelectedGNSSAntennaCalibrations"/>.
        /// </summary>
        public string Agency
        {
            get => this.agency;
            private set
            {
                this.agency = value;
            }
        }

        /// <summary>
        /// Gets the correction kind of all selected <see cref="IGNSSAntennaCalibration"/>s.
        /// </summary>
        /// <remarks>
        /// <para>
        /// This is the correction kind of all selected <see cref="IGNSSAntennaCalibration"/>s.
        /// If it is <see cref="AntennaCorrectionKind.None"/>, then at least two of the selected
        /// <see cref="IGNSSAntennaCalibration"/>s have a different <see cref="IGNSSAntennaCalibration.CorrectionKind"/>
        /// set.
        /// </para>
        /// </remarks>
        public AntennaCorrectionKind AntennaCorrectionKind
        {
            get => this.antennaCorrectionKind;
            private set
            {
                this.antennaCorrectionKind = value;
            }
        }

        /// <summary>
        /// Determines whether it is possible to execute
        /// <see cref="AddToGNSSAntennaCalibrationSetCommand"/> with this instance of <see cref="GNSSManagerContext"/>.
        /// </summary>
        /// <remarks>
        /// <para>
        /// This property is set as part of the selection callback.
        /// </para>
        /// </remarks>
        public bool CanAddToGNSSAntennaCalibrationSet
        {
            get => this.canAddToGNSSAntennaCalibrationSet;
            set
            {
                this.canAddToGNSSAntennaCalibrationSet = value;
                this.NotifyOfPropertyChange(nameof(this.CanAddToGNSSAntennaCalibrationSet));
            }
        }

        /// <summary>
        /// Returns <c>true</c> if all the selected items can be copied into the <see cref="GlobalPerspective"/>.
        /// </summary>
        public bool CanCopyToGlobal
        {
            get
            {
                // Copying needs both perspectives alive and a project context; message groups
                // block the copy regardless of the rest of the selection.
                if (this.projectPerspective == null ||
                    this.projectPerspective.IsDisposed == true ||
                    this.globalPerspective == null ||
                    this.globalPerspective.IsDisposed == true ||
                    this.CanDisplayCopyToGlobal == false)
                {
                    return false;
                }

                if (this.gnssManagerContext.SelectionManger.IsTypeSelected<IGNSSMessageGroup>())
                {
                    return false;
                }

                return this.gnssManagerContext.CanCopyToPerspective(this.globalPerspective);
            }
        }

        /// <summary>
        /// Returns <c>true</c> if all the selected items can be copied into the <see cref="ProjectPerspective"/>.
        /// </summary>
        public bool CanCopyToProject
        {
            get
            {
                // The reverse of CanCopyToGlobal: available only when the context is not a project
                // perspective.
                if (this.projectPerspective == null ||
                    this.projectPerspective.IsDisposed == true ||
                    this.globalPerspective == null ||
                    this.globalPerspective.IsDisposed == true ||
                    this.CanDisplayCopyToGlobal == true)
                {
                    return false;
                }

                return this.gnssManagerContext.CanCopyToPerspective(this.projectPerspective);
            }
        }

        /// <summary>
        /// Returns <c>true</c> if it is possible to execute the <see cref="Delete"/>.
        /// </summary>
        public bool CanDelete => this.gnssManagerContext.CanDelete();

        /// <summary>
        /// Gets whether it is possible to display the <see cref="CopyToGlobal"/> command. True if
        /// a project is active. False if the perspective is a <see cref="GlobalPerspective"/>.
        /// </summary>
        public bool CanDisplayCopyToGlobal => this.canDisplayCopyToGlobal;

        /// <summary>
        /// Gets whether it is possible to display the <see cref="CopyToProject"/> command.
        /// </summary>
        public bool CanDisplayCopyToProject => this.CanDisplayCopyToGlobal == false;

        /// <summary>
        /// Gets a flag indicating whether data can be downloaded based on the available file structure or not.
        /// </summary>
        public bool CanDownloadData
        {
            get
            {
                // Download is allowed when no template is set or the template is TsoSeed; any
                // other template disables it.
#if OTHER_DOMAIN_VERSION
                if (String.Equals(this.gnssManagerContext.CurrentDataTemplate, WorkspaceTemplateFilter.NotSet))
                {
                    return true;
                }
#endif

#if OTHER_DOMAIN_VERSION
                return String.Equals(this.gnssManagerContext.CurrentDataTemplate, WorkspaceTemplateFilter.TsoSeed);
#endif
#if !OTHER_DOMAIN_VERSION
                return default;
#endif
            }
        }

        /// <summary>
        /// Returns <c>true</c> if it is possible to execute the <see cref="Export"/> method of this context.
        /// </summary>
        public bool CanExport
        {
            get
            {
                if (this.Perspective != null &&
                   this.Perspective.IsDisposed == false)
                {
                    if (this.gnssManagerContext.SelectionManger.IsTypeSelected<IGNSSAntennaCalibration>())
                    {
                        return true;
                    }

                    if (this.gnssManagerContext.SelectionManger.IsTypeSelected<IGNSSReferenceStation>())
                    {
                        return true;
                    }

                    if (this.gnssManagerContext.SelectionManger.IsTypeSelected<IGNSSObstruction>())
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Gets a flag indicating whether is possible to display the gnss planning report.
        /// </summary>
        public bool CanOpenGNSSPlanningReport
        {
            get
            {
                if (this.Perspective == null || this.Perspective.IsDisposed)
                {
                    return false;
                }

                // Get the selected item from treeview.
                if (this.gnssManagerContext.SelectionManger.SelectedItems.Any() == false)
                {
                    return false;
                }

                return this.gnssManagerContext.SelectionManger.SelectedEntities.Any(
                    n => n is IGNSSPlanning || n is ISite);
            }
        }

        /// <summary>
        /// Gets the active document context.
        /// </summary>
        public IDocumentContext DocumentContext => (IDocumentContext)this.gnssManagerContext.DocumentContext;

        /// <summary>
        /// Gets or sets the download command parameter.
        /// </summary>
        public DownloadGNSSDataCommandParameters DownloadCommandParameter
        {
            get => this.downloadCommandParameter;

            set
            {
                this.downloadCommandParameter = value;
                this.NotifyOfPropertyChange();
            }
        }

        /// <summary>
        /// Gets the commands for creating sets of GNSS antenna calibration data.
        /// </summary>
        public BindableCollection<ContextMenuItemViewModel> GNSSAntennaCalibrationMenuItems { get; } = new();

        /// <summary>
        /// Gets a node view model for the gnss planning report.
        /// </summary>
        public NodeViewModel<ContextMenuItemViewModel> GNSSPlanningReportNodeViewModel { get; }

        /// <summary>
        /// Gets whether there are multiple GNSS planning reports to display.
        /// </summary>
        public bool HasMultipleGNSSPlanningReports
        {
            get
            {
                if (this.GNSSPlanningReportNodeViewModel is null)
                {
                    return false;
                }
                return this.GNSSPlanningReportNodeViewModel.HasItems;
            }
        }

        /// <summary>
        /// Gets items for UI binding.
        /// </summary>
        public BindableCollection<ContextMenuItemViewModel> ImportItems { get; } = new();

        /// <summary>
        /// Gets whether the reference stations tab is selected.
        /// </summary>
        public bool IsReferenceStationsTabSelected => this.gnssManagerContext.SelectedTabIndex == 3;

        /// <summary>
        /// Gets the predefined document context.
        /// </summary>
        public IDocumentContext PredefinedDocumentContext => this.gnssManagerContext.PredefinedDocumentContext;

        /// <summary>
        /// Gets the object references of the selected GNSS antenna calibrations.
        /// </summary>
        public IList<IObjectReference> SelectedGNSSAntennaCalibrations { get; private set; }

        /// <summary>
        /// Gets the selected GNSS reference stations.
        /// </summary>
        public IList<GNSSReferenceStation> SelectedGNSSReferenceStations { get; private set; }

        /// <summary>
        /// Gets the selected sites following the <see cref="SelectedSite"/>.
        /// </summary>
        public IEnumerable<ISite> SelectedSecondarySites { get; private set; }

        /// <summary>
        /// Gets the first selected site.
        /// </summary>
        public ISite SelectedSite { get; private set; }

        /// <summary>
        /// Gets or sets the parameter for toggling the favourite reference stations.
        /// </summary>
        public GNSSReferenceStationToggleFavouritesParameters ToggleFavouritesParameter
        {
            get => this.favouritesParameter;

            set
            {
                this.favouritesParameter = value;
                this.NotifyOfPropertyChange();
            }
        }

        #endregion Public Properties

        #region Private Properties

        private IPerspective Perspective => this.gnssManagerContext.Perspective;

        #endregion Private Properties

        #region Public Methods

        /// <summary>
        /// Copies the all selected items into the global perspective.
        /// </summary>
        public void CopyToGlobal()
        {
            // The callback re-raises CanCopyToGlobal after the copy, since a copy can change what
            // the selection may still copy.
            this.gnssManagerContext.Copy(
                this.projectPerspective,
                this.globalPerspective,
                o => this.NotifyOfPropertyChange(nameof(this.CanCopyToGlobal)));
        }

        /// <summary>
        /// Copies the selected items into the project perspective.
        /// </summary>
        public void CopyToProject()
        {
            this.gnssManagerContext.Copy(
                this.globalPerspective,
                this.projectPerspective,
                o => this.NotifyOfPropertyChange(nameof(this.CanCopyToProject)));
        }

        /// <summary>
        /// Deletes the currently selected item in the UI.
        /// </summary>
        public void Delete()
        {
            if (Perspective != null && !Perspective.IsDisposed)
            {
                this.gnssManagerContext.Delete();
            }
        }

        /// <summary>
        /// Exports the selected GNSS antenna or reference station.
        /// </summary>
        public void Export()
        {
            if (this.gnssManagerContext.SelectionManger.IsTypeSelected<IGNSSReferenceStation>())
            {
                // Reference stations and antenna calibrations take the same export path, both
                // through the selected antennas; the reference station check is made first.
                GNSSDataManager.Export(this.gnssManagerContext.GetSelectedGNSSAntennas(true), this.Perspective);
            }
            else if (this.gnssManagerContext.SelectionManger.IsTypeSelected<IGNSSAntennaCalibration>())
            {
                GNSSDataManager.Export(this.gnssManagerContext.GetSelectedGNSSAntennas(true), this.Perspective);
            }
            else if (this.gnssManagerContext.SelectionManger.IsTypeSelected<IGNSSObstruction>())
            {
                var obstructions = this.gnssManagerContext.GetSelectedGNSSObstructions()
                   .ToList();

                GNSSDataManager.ExportGNSSObstruction(obstructions, this.Perspective);
            }
        }

        /// <summary>
        /// Imports a GNSS antenna.
        /// </summary>
        public void Import()
        {
            // When importing into a project, the global perspective is also passed; in any other
            // context null is passed.
            GNSSDataManager.ImportGNSSAntenna(
                this.Perspective,
                this.Perspective is ProjectPerspective ? this.globalPerspective : null);
        }

        /// <summary>
        /// Executes the GNSS planning report.
        /// </summary>
        public void OpenGNSSPlanningReport()
        {
            if (this.Perspective == null)
            {
                return;
            }

            // The node for the GNSS Planning Report only has on node.
            // Return, if no node exists.
            if (this.GNSSPlanningReportNodeViewModel.HasItems is false)
            {
                return;
            }

            var gnssReportNode = this.GNSSPlanningReportNodeViewModel.Children.FirstOrDefault() as NodeViewModel<ContextMenuItemViewModel>;
            if (gnssReportNode is null)
            {
                return;
            }

            var contextMenuItemViewModel = gnssReportNode.Value;

            // The command is run only when it is present and accepts its own parameter; a null
            // item is skipped silently.
            if (contextMenuItemViewModel?.Command.CanExecute(contextMenuItemViewModel.CommandParameter) == true)
            {
                contextMenuItemViewModel.Command.Execute(contextMenuItemViewModel.CommandParameter);
            }
        }

        /// <summary>
        /// Updates the data of the perspective from the world.
        /// </summary>
        /// <remarks>
        /// <para>
        /// This method executes the <see cref="CommandProvider.ExecutePerspectiveUpdateDueToGNSSDataDownloadCommand"/>.
        /// </para>
        /// </remarks>
        public void Update()
        {
            var commandParameter = new GenericCommandParameters(this.gnssManagerContext.PredefinedDocumentContext);
#if OTHER_DOMAIN_VERSION
            CommandProvider.Instance.ExecuteCommand(CommandProvider.ExecutePerspectiveUpdateDueToGNSSDataDownloadCommand, commandParameter);
#endif
        }

        void IHandle<GlobalCatalogChangedEventArgs>.Handle(GlobalCatalogChangedEventArgs message)
        {
            // Check only if we are in pre-defined view!
#if OTHER_DOMAIN_VERSION
            if (this.DocumentContext is Components.DocumentContext.PredefinedDocumentContext &&
                message.GlobalCatalogId == SproutConstants.GloalProject)
            {
                this.UpdateGNSSAntennaCalibrations();
            }
#endif
        }

        void IHandle<ModelChangedEventArgs>.Handle(ModelChangedEventArgs message)
        {
            // Model changes rebuild the cache only for a project perspective.
            if (Perspective is ProjectPerspective)
            {
                this.UpdateGNSSAntennaCalibrations();
            }
        }

        void IWeakEventListener<ProjectDeactivatedEventArgs>.Listen(object sender, ProjectDeactivatedEventArgs message)
        {
            // The selection handler is detached only for project contexts, and the
            // ProjectPostActivated listener reattaches it only for them, so other contexts keep
            // the subscription made in OnActivate.
            if (CanDisplayCopyToGlobal == true)
            {
                this.gnssManagerContext.SelectionManger.SelectionChanged -= this.OnSelectionChanged;
            }

            this.projectPerspective = null;
        }

        void IWeakEventListener<ProjectPostActivatedEventArgs>.Listen(object sender, ProjectPostActivatedEventArgs message)
        {
            // The new project is stored even for a non-project context, so the copy-to-project
            // checks see it.
            this.projectPerspective = (ProjectPerspective)message.Project;

            if (this.CanDisplayCopyToGlobal == false)
            {
                return;
            }

            // Reattaches the handler removed when the project was deactivated. It is not guarded
            // against a second subscription while the view model is active.
            this.gnssManagerContext.SelectionManger.SelectionChanged += this.OnSelectionChanged;
        }

        #endregion Public Methods

        #region Protected Methods

        /// <summary>
        /// Handles the activation of this view model.
        /// </summary>
        protected override void OnActivate()
        {
            base.OnActivate();
            // Every subscription made here is undone in OnDeactivate, which keeps the handlers
            // from outliving an inactive ribbon.
            this.gnssManagerContext.SelectionManger.SelectionChanged += this.OnSelectionChanged;
            this.gnssManagerContext.SelectedCategoryChanged += this.OnSelecteCategoryChanged;
            this.gnssManagerContext.EventAggregator.Subscribe(this);
            this.activeSession.ProjectManager.EventAggregator.Subscribe(this);
            // Fills the calibration cache on activation; the fill is deferred, so the first
            // selection change can still find it empty.
            this.UpdateGNSSAntennaCalibrations();
        }

        /// <summary>
        /// Handles the deactivation of this view model.
        /// </summary>
        /// <param name="close">Flag to indicate that the element is closed or only deactivated.</param>
        protected override void OnDeactivate(bool close)
        {
            this.gnssManagerContext.SelectionManger.SelectionChanged -= this.OnSelectionChanged;

            this.activeSession.ProjectManager.EventAggregator.Unsubscribe(this);

            this.gnssManagerContext.EventAggregator.Unsubscribe(this);

            this.gnssManagerContext.SelectedCategoryChanged -= this.OnSelecteCategoryChanged;

            // The base deactivation runs last, after this view model has unsubscribed from all
            // events.
            base.OnDeactivate(close);
        }

        #endregion Protected Methods

        #region Private Methods

        private IEnumerable<IObjectReference> GetSelectedGNSSAntennaCalibrations()
        {
            var documentContext = this.DocumentContext;
            if (documentContext == null)
            {
                return null;
            }

            // Only references rooted at an antenna and ending at a calibration count, so selecting
            // the antenna itself is not a calibration selection.
            return documentContext.SelectionManager.SelectedObjectReferences.Where(
                objectReference =>
                    typeof(GNSSAntenna).IsAssignableFrom(objectReference.RootType) &&
                    typeof(IGNSSAntennaCalibration).IsAssignableFrom(objectReference.LeafType));
        }

        private IEnumerable<GNSSReferenceStation> GetSelectedGNSSReferenceStations()
        {
            var documentContext = this.DocumentContext;
            if (documentContext == null)
            {
                return null;
            }

            return documentContext.SelectionManager.SelectedEntities.OfType<GNSSReferenceStation>();
        }

        private void InitializeImportDropDownContent()
        {
            // Initialize items for UI binding.
            using (var appender = new BindableCollectionAppender<ContextMenuItemViewModel>(this.ImportItems))
            {
                // Cleared first so that the four import entries are never duplicated.
                appender.Clear();

                appender.Add(
                    new ContextMenuItemViewModel(
                        Properties.Resources.GNSSManager_Antennas,
                        "Images/ImportGNSSAntenna16x16.png",
                        "Square_Imported_Dark_Large_base",
                        this.importGNSSAntennaCommand));

                appender.Add(
                    new ContextMenuItemViewModel(
                        Properties.Resources.GNSSManager_Almanacs,
                        "Images/ImportGNSSAntenna16x16.png",
                        "Square_Imported_Dark_Large_base",
                        this.importGNSSAlmanacCommand));

                appender.Add(
                    new ContextMenuItemViewModel(
                        Properties.Resources.GNSSManager_PreciseEphemeris,
                        "Images/ImportGNSSAntenna16x16.png",
                        "Square_Imported_Dark_Large_base",
                        this.importGNSSPreciseEphemerisCommand));

                appender.Add(
                    new ContextMenuItemViewModel(
                        Properties.Resources.GNSSManager_IonosphereModel,
                        "Images/ImportGNSSAntenna16x16.png",
                        "Square_Imported_Dark_Large_base",
                        this.importGNSSGlobalRegionalIonoModelCommand));
            }
        }

        private void OnSelecteCategoryChanged(object sender, EventArgs e)
        {
            this.Refresh();
        }

        private void OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The selection getters return null when there is no document context, and ToList
            // would then throw; this handler therefore assumes a document context exists.
            this.SelectedGNSSAntennaCalibrations = this.GetSelectedGNSSAntennaCalibrations().ToList();
            this.SelectedGNSSReferenceStations = this.GetSelectedGNSSReferenceStations().ToList();
            var sites = this.DocumentContext?.SelectionManager?.SelectedEntities.OfType<Site>().ToList();

            if (sites is not null && sites.Count > 0)
            {
                // The first site becomes the primary one and the rest are exposed as secondary
                // sites. Both are null when no site is selected, never an empty sequence.
                this.SelectedSite = sites.FirstOrDefault();
                this.SelectedSecondarySites = sites.Skip(1);
            }
            else
            {
                this.SelectedSite = null;
                this.SelectedSecondarySites = null;
            }

            var favouritesParameter = new GNSSReferenceStationToggleFavouritesParameters();
            favouritesParameter.Stations = this.SelectedGNSSReferenceStations;
            this.ToggleFavouritesParameter = favouritesParameter;

            // A fresh parameter object on every selection change raises a property change so that
            // bound commands re-query it.
            var downloadParameter = new DownloadGNSSDataCommandParameters(this.DocumentContext);
            downloadParameter.StartTime = null;
            downloadParameter.StartDownloadTool = true;
            downloadParameter.GnssDownloadMethod = default(GNSSDownloadMethod);
            this.DownloadCommandParameter = downloadParameter;

            using (var appender = new BindableCollectionAppender<ContextMenuItemViewModel>(this.GNSSAntennaCalibrationMenuItems))
            {
                appender.Clear();

                if (this.DocumentContext != null && this.SelectedGNSSAntennaCalibrations.Count > 0)
                {
                    // Reset so the first resolvable calibration below decides the kind. If no
                    // reference resolves, it stays None and the agency map stays empty.
                    this.AntennaCorrectionKind = AntennaCorrectionKind.None;

                    // Maps each selected antenna id to the agencies of its calibrations that share
                    // the selection's correction kind. Agencies are compared case-insensitively.
                    var antennaCalibrationSetNameSet = new StringIdDictionary<HashSet<string>>();

                    foreach (var objectReference in this.SelectedGNSSAntennaCalibrations)
                    {
                        // References whose antenna is no longer in the query cache, or whose leaf
                        // cannot be resolved, are skipped and do not affect the correction kind.
                        var gnssAntenna = this.DocumentContext.QueryCache.GNSSAntennas.Find(objectReference.RootId);
                        if (gnssAntenna == null)
                        {
                            continue;
                        }

                        var selectedGNSSAntennaCalibration = objectReference.GetLeaf<IGNSSAntennaCalibration>(gnssAntenna);
                        if (selectedGNSSAntennaCalibration == null)
                        {
                            continue;
                        }

                        // The first valid calibration fixes the correction kind.
                        // AntennaCorrectionKind doubles as the filter used by
                        // IsCorrectionKindCompatible, so it has to be set before that antenna's
                        // calibrations are collected below.
                        if (this.AntennaCorrectionKind == AntennaCorrectionKind.None)
                        {
                            this.AntennaCorrectionKind = selectedGNSSAntennaCalibration.CorrectionKind;
                        }
                        else if (this.AntennaCorrectionKind != selectedGNSSAntennaCalibration.CorrectionKind)
                        {
                            this.AntennaCorrectionKind = AntennaCorrectionKind.None;
                            antennaCalibrationSetNameSet.Clear();
                            break;
                        }

                        // Several selected calibrations of one antenna share a single agency set,
                        // keyed by the antenna id.
                        var antennaSetNameSet = DictionaryExtensions.GetOrAdd<string, HashSet<string>>(
                            antennaCalibrationSetNameSet,
                            gnssAntenna.Id,
                            _ => new HashSet<string>(StringComparer.InvariantCultureIgnoreCase));

                        foreach (var gnssAntennaCalibration in gnssAntenna.Calibrations.Where(this.IsCorrectionKindCompatible))
                        {
                            antennaSetNameSet.Add(gnssAntennaCalibration.Agency);
                        }
                    }

                    // Both the selection map and the catalog cache must be non-empty; the cache is
                    // filled asynchronously by UpdateGNSSAntennaCalibrations and may still be
                    // empty.
                    if (antennaCalibrationSetNameSet.Count > 0 && this.gnssAntennaCalibrations.Count > 0)
                    {
                        GNSSAntennaCalibrationParameters parameter;
                        // The cache set uses the calibration-set name comparer, so each set name
                        // yields at most one menu entry.
                        foreach (var gnssAntennaCalibration in this.gnssAntennaCalibrations.Where(this.IsCorrectionKindCompatible))
                        {
                            // An entry is offered only when at least one selected antenna lacks a
                            // calibration from this agency; if every selected antenna already has
                            // it, there is nothing to add. Example: antennas A with {X, Y} and B
                            // with {X}; agency X is skipped, agency Y is offered because B lacks
                            // it.
                            var q = antennaCalibrationSetNameSet.Any(g => !g.Value.Contains(gnssAntennaCalibration.Agency));
                            if (!q)
                            {
                                continue;
                            }

                            var name = gnssAntennaCalibration.GetGNSSAntennaCalibrationSetName();

                            // Every entry carries the full selection together with the agency and
                            // correction kind that it adds.
                            parameter = new GNSSAntennaCalibrationParameters(this.DocumentContext, this.SelectedGNSSAntennaCalibrations, gnssAntennaCalibration.Agency, this.AntennaCorrectionKind);
                            appender.Add(new ContextMenuItemViewModel(name, Properties.Resources.GNSSManager_CommandAdd_BaseName + name, "Images/IntermodulationClear16x16.png", this.addGNSSAntennaCalibrationSetCommand, parameter));
                        }
                    }
                }
            }

            // Derived from the rebuilt menu, so the flag is false whenever the selection is mixed,
            // empty or fully covered.
            this.CanAddToGNSSAntennaCalibrationSet = this.GNSSAntennaCalibrationMenuItems.Count > 0;

            // Refresh raises change notification for every property, so all Can* flags are
            // re-evaluated after the selection changes.
            this.Refresh();
        }

        private void UpdateGNSSAntennaCalibrations()
        {
            // The rebuild is deferred to the UI thread because it clears a set that the selection
            // handler enumerates there. Clearing first means that a missing document context
            // leaves the cache empty.
            Execute.DeferOnUIThread(
                () =>
                {
                    // Cleared because the menu entries built from the previous cache may no longer
                    // be valid; the next selection change recomputes the flag.
                    this.CanAddToGNSSAntennaCalibrationSet = false;

                    this.gnssAntennaCalibrations.Clear();

                    if (this.DocumentContext == null)
                    {
                        return;
                    }

                    // Only calibrations with a source agency are cached, so menu entries are
                    // offered only for agencies that come from a source.
                    SetExtensions.AddRange<IGNSSAntennaCalibration>(
                        this.gnssAntennaCalibrations,
                        this.DocumentContext.QueryCache.GNSSAntennas.SelectMany(
                            a => a.Calibrations.Where(this.IsSourceAgencyValid)));
                });
        }

        private void ExecuteImportGNSSAlmanacCommand(object param)
        {
            GNSSDataManager.ImportGNSSAlmanac(this.Perspective);
        }

        private void ExecuteImportGNSSAntennaCommand(object param)
        {
            GNSSDataManager.ImportGNSSAntenna(
                this.Perspective,
                this.gnssManagerContext.Perspective is ProjectPerspective ? this.globalPerspective : null);
        }

        private void ExecuteImportGNSSPreciseEphemerisSlastCommand(object param)
        {
            GNSSDataManager.ImportGNSSPreciseEphemeris(this.Perspective);
        }

        private void ExecuteImportGNSSGlobalRegionalIonoModelCommand(object param)
        {
            GNSSDataManager.ImportGNSSGlobalRegionalIonoModel(this.Perspective);
        }

        private bool IsCorrectionKindCompatible(IGNSSAntennaCalibration c)
        {
            // Relies on the current AntennaCorrectionKind, so the result changes while the
            // selection handler is running.
            return c.CorrectionKind == this.AntennaCorrectionKind;
        }

        private bool IsSourceAgencyValid(IGNSSAntennaCalibration c)
        {
            return !String.IsNullOrEmpty(c.SourceAgency);
        }

        #endregion Private Methods
    }
}
