using Caliburn.Micro;
using Alrinor.Common;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Utility.Events;
using Alrinor.Sprout.Windows.Components.Backstage.Properties;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Tools.GNSSManager;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;
using Alrinor.Sprout.Workspace.Session;
using NLog;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using System.Collections.Specialized;
using System.Threading.Tasks;
using Alrinor.Sprout.Windows;

namespace Alrinor.Sprout.Windows.Components.Backstage.Tools.ViewModels
{
    /// <summary>
    /// ViewModel for the GNSS antennas tool.
    /// </summary>
    public sealed class GNSSAntennasToolViewModel : ToolsItem,
        IHandle<GlobalCatalogChangedEventArgs>,
        IWeakEventListener<ProjectActivatingEventArgs>,
        IWeakEventListener<ProjectDeactivatedEventArgs>
    {
        #region Fields

        /// <summary>
        /// The document context manager is resolved from the service provider on first use and then
        /// shared by every instance of this tool.
        /// </summary>
        private static readonly Lazy<IDocumentContextManager> DocumentContextManager = new Lazy<IDocumentContextManager>(
            () => ServiceProvider.Current.GetExport<IDocumentContextManager>().Value);

        /// <summary>
        /// The Logger.
        /// </summary>
        private static readonly Logger Logger = NLog.LogManager.GetCurrentClassLogger();

        private readonly Session activeSession;

        private readonly IEventAggregator eventAggregator;
        private readonly DateTimeFormat dateTimeFormat = new DateTimeFormat { FormatKind = DateTimeFormatKind.LocalTime };
        private bool autoExpandGroups = false;
        private IDocumentContext documentContext;
        private ICommand deleteCommand;
        private GlobalPerspective globalPerspective;
        /// <summary>
        /// Rows are grouped by manufacturer and model by default. The view binds to this list, so
        /// entries added here change the grouping.
        /// </summary>
        private readonly IList<String> groups = new List<String> {
#if OTHER_DOMAIN_VERSION
            Groups.ManufacturerModel
#endif
        };

        /// <summary>
        /// This is replaced on every Reload, so callers must read it through
        /// GNSSAntennaGridViewModels and never keep a reference to an older collection.
        /// </summary>
        private Lazy<BindableCollection<NodeViewModel<GNSSAntennaCalibrationGridViewModel>>> gnssAntennaGridViewModels;
        private readonly BindableCollection<NodeViewModel<GNSSAntennaCalibrationGridViewModel>> selectedGNSSAntennaGridViewModels;
        private bool isGroupingEnabled = true;

        private ProjectPerspective projectPerspective;

        private NodeViewModel<GNSSAntennaCalibrationGridViewModel> selectedGNSSAntennaGridViewModel;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="GNSSAntennasToolViewModel"/> class.
        /// </summary>
        public GNSSAntennasToolViewModel()
        {
            // The tool cannot exist without a session: the constructor throws when there is none,
            // so the rest of the class reads activeSession without null checks.
            this.activeSession = (Session)SessionManager.Instance.ActiveSession;

            if (this.activeSession == null)
            {
                throw new ActiveSessionRequiredException();
            }
            this.selectedGNSSAntennaGridViewModels = new BindableCollection<NodeViewModel<GNSSAntennaCalibrationGridViewModel>>();
            this.eventAggregator = ServiceProvider.Current.GetExport<IEventAggregator>().Value;
            this.DisplayImageKey = "GNSSAntennasTool";
            this.DisplayName = Resources.GNSSAntennaManager_Title;
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Gets or sets a value indicating whether to expand all groups after the collection has changed.
        /// </summary>
        public bool AutoExpandGroups
        {
            get
            {
                return this.autoExpandGroups;
            }

            set
            {
                this.autoExpandGroups = value;
                this.NotifyOfPropertyChange(() => this.AutoExpandGroups);
            }
        }

        /// <summary>
        /// Gets a value indicating whether the active project exists and the selected items can be copied.
        /// </summary>
        public bool CanCopyToProject
        {
            get
            {
                // Both a focused row and an active project are required. After that, the focused
                // antenna must be copyable and at least one selected antenna must be copyable.
                if (this.selectedGNSSAntennaGridViewModel == null || this.projectPerspective == null)
                {
                    return false;
                }

                if (!GNSSDataManager.CanCopy(this.selectedGNSSAntennaGridViewModel.Value.GNSSAntenna, this.projectPerspective))
                {
                    return false;
                }

                return this.SelectedGNSSAntennaGridViewModels.Any(t => GNSSDataManager.CanCopy(t.Value.GNSSAntenna, this.projectPerspective));
            }
        }

        /// <summary>
        /// Gets a value indicating whether the selected grid items can be deleted.
        /// </summary>
        public bool CanDelete
        {
            get
            {
                // This is true as soon as one selected row is not predefined. A mixed selection
                // therefore enables Delete, and the whole selection is passed on to
                // GNSSDataManager.
                return this.SelectedGNSSAntennaGridViewModels.Any(t => !t.Value.IsPredefined); // No predefined items can be deleted, everything else can.
            }
        }

        /// <summary>
        /// Gets a value indicating whether the selected items can be exported.
        /// </summary>
        public bool CanExport
        {
            get
            {
                return this.selectedGNSSAntennaGridViewModel != null;
            }
        }
        /// <summary>
        /// Gets the configured for date time format.
        /// </summary>
        public DateTimeFormat DateTimeFormat
        {
            get { return this.dateTimeFormat; }
        }
        /// <summary>
        /// Gets the delete command.
        /// </summary>
        public ICommand DeleteCommand
        {
            get
            {
                // The command is created on first access so that it binds to this instance's
                // delete handlers only once.
                return this.deleteCommand ?? (this.deleteCommand = new DelegateCommand(this.OnDeleteExecute, this.OnDeleteCanExecute));
            }
        }

        /// <summary>
        /// Gets or sets the document context.
        /// </summary>
        public IDocumentContext DocumentContext
        {
            get
            {
                return this.documentContext;
            }

            private set
            {
                this.documentContext = value;
            }
        }

        /// <summary>
        /// Gets the GNSS antennas included in the global catalog.
        /// </summary>
        public BindableCollection<NodeViewModel<GNSSAntennaCalibrationGridViewModel>> GNSSAntennaGridViewModels
        {
            get { return this.gnssAntennaGridViewModels.Value; }
        }

        /// <summary>
        /// Gets the grouping collection.
        /// </summary>
        public IList<String> Groups
        {
            get
            {
                return this.groups;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether grouping is enabled.
        /// </summary>
        public bool IsGroupingEnabled
        {
            get
            {
                return this.isGroupingEnabled;
            }

            set
            {
                this.isGroupingEnabled = value;
                this.NotifyOfPropertyChange(() => IsGroupingEnabled);
            }
        }

        /// <summary>
        /// Gets or sets the selected GNSS antenna.
        /// </summary>
        public NodeViewModel<GNSSAntennaCalibrationGridViewModel> SelectedGNSSAntennaGridViewModel
        {
            get
            {
                return this.selectedGNSSAntennaGridViewModel;
            }

            set
            {
                // Setting the same row again returns early, so the Can* properties are not
                // notified again.
                if (this.selectedGNSSAntennaGridViewModel == value)
                {
                    return;
                }

                this.selectedGNSSAntennaGridViewModel = value;
                this.NotifyOfPropertyChange(() => this.SelectedGNSSAntennaGridViewModel);
                this.NotifyOfPropertyChange(() => this.CanExport);
                this.NotifyOfPropertyChange(() => this.CanDelete);
                this.NotifyOfPropertyChange(() => this.CanCopyToProject);
            }
        }

        /// <summary>
        /// Gets the selected GNSS antennas.
        /// </summary>
        public BindableCollection<NodeViewModel<GNSSAntennaCalibrationGridViewModel>> SelectedGNSSAntennaGridViewModels
        {
            get
            {
                return this.selectedGNSSAntennaGridViewModels;
            }
        }

        #endregion Properties

        #region Public methods

        /// <summary>
        /// Copies to project.
        /// </summary>
        public void CopyToProject()
        {
            if (this.globalPerspective == null)
            {
                GNSSAntennasToolViewModel.Logger.Error("The global perspective is null.");
                return;
            }

            if (this.projectPerspective == null)
            {
                GNSSAntennasToolViewModel.Logger.Error("The project perspective is null.");
                return;
            }

            // The callback re-evaluates CanCopyToProject after the copy, because the copied
            // antennas may no longer be copyable into the project.
            GNSSDataManager.Copy(
                this.SelectedGNSSAntennaGridViewModels.Select(item => item.Value.GNSSAntenna).ToEntitySet(),
                this.globalPerspective,
                this.projectPerspective,
                o => this.NotifyOfPropertyChange("CanCopyToProject"));
        }

        /// <summary>
        /// Deletes this instance.
        /// </summary>
        public void Delete()
        {
            this.Delete(true);
        }

        /// <summary>
        /// Deletes the specified confirm.
        /// </summary>
        /// <param name="confirm">if set to <c>true</c> [confirm].</param>
        public void Delete(bool confirm)
        {
            // The busy ticket is held for the whole delete, including any confirmation, and is
            // released even if the delete throws.
            using (BusyManager.Instance.GetTicket(typeof(GNSSAntennasToolViewModel), "Delete"))
            {
                // Entity references are collected before the call, so the catalog-change message
                // that clears the selection does not affect the list being deleted.
                GNSSDataManager.Delete(this.SelectedGNSSAntennaGridViewModels.Select(vm => vm.Value.ERef).ToList(), this.globalPerspective, confirm);
            }
        }

        /// <summary>
        /// Exports the selected GNSS antennas and calibrations.
        /// </summary>
        public void Export()
        {
            if (this.selectedGNSSAntennaGridViewModel == null)
            {
                return;
            }

            try
            {
                var antennaList = new List<IGNSSAntenna>();
                // Placeholder rows with no calibration are skipped. Each exported antenna is a new
                // object carrying only the IGS name, the serial number and one calibration. An
                // antenna with two selected calibration rows is therefore exported as two entries.
                foreach (var source in this.SelectedGNSSAntennaGridViewModels.Where(vm => vm.Value.GNSSAntenna != null && vm.Value.GNSSAntennaCalibration != null))
                {
                    var ignssAntennaCalibration = source.Value.GNSSAntennaCalibration;
                    var gnssAntenna = source.Value.GNSSAntenna;
                    IGNSSAntenna destination = new GNSSAntenna()
                    {
                        IGSName = gnssAntenna.IGSName,
                        SerialNumber = gnssAntenna.SerialNumber
                    };
                    destination.Calibrations.Add(ignssAntennaCalibration);
                    antennaList.Add(destination);
                }
                

                // Nothing is exported when no selected row has a calibration, for example when
                // only placeholder rows are selected.
                if (antennaList.Count > 0)
                {
                    GNSSDataManager.Export(antennaList, this.globalPerspective);
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex, nameof(GNSSAntennasToolViewModel) + ".Export failed");
            }
        }

        /// <summary>
        /// Imports the selected antenna.
        /// </summary>
        public void Import()
        {
            try
            {
                GNSSDataManager.ImportGNSSAntenna(globalPerspective, null);
            }
            catch (Exception ex)
            {
                Logger.Error(ex, nameof(GNSSAntennasToolViewModel) + ".Import failed");
            }
        }

        /// <summary>
        /// Toggles the grouping.
        /// </summary>
        public void ToggleGrouping()
        {
            this.IsGroupingEnabled = !this.isGroupingEnabled;
        }

        #endregion Public methods

        #region Explicit interface implementations

        void IHandle<GlobalCatalogChangedEventArgs>.Handle(GlobalCatalogChangedEventArgs message)
        {
            // Only antenna changes in the global catalog are applied. The id here must match the
            // key used to fetch globalPerspective in OnInitialize.
            if (message.GlobalCatalogId == "__global" && message.AnyChangesOfType<GNSSAntenna>())
            {
                // The grid collection is bound to the view, so it is changed on the UI thread. The
                // queued work runs after Handle returns.
                Execute.BeginOnUIThread(() =>
                {
                    // The selection is dropped because the rows it refers to may be removed or
                    // replaced below.
                    this.SelectedGNSSAntennaGridViewModels.Clear();

                    foreach (var removedEntity in message.RemovedEntitiesOfType<GNSSAntenna>())
                    {
                        var removedId = removedEntity.Id;
                        // This removes every row whose Id begins with the antenna's Id, so all
                        // calibration rows of that antenna go together.
                        var removedViewModels = this.gnssAntennaGridViewModels.Value.Where(vm => vm.Id.StartsWith(removedId)).ToList();
                        this.gnssAntennaGridViewModels.Value.RemoveRange(removedViewModels);
                    }

                    foreach (var newEntity in message.NewEntitiesOfType<GNSSAntenna>())
                    {
                        this.gnssAntennaGridViewModels.Value.AddRange(CreateGNSSAntennaCalibrationNodes(newEntity));
                    }

                    // A modified antenna is rebuilt rather than patched. Its old rows are removed
                    // and new rows are built from its current calibrations and appended at the end
                    // of the collection.
                    foreach (var modifiedEntity in message.ModifiedEntitiesOfType<GNSSAntenna>())
                    {
                        var modifiedId = modifiedEntity.Id;
                        var replacedItems = this.gnssAntennaGridViewModels.Value.Where(vm => vm.Id.StartsWith(modifiedId)).ToList();
                        this.gnssAntennaGridViewModels.Value.RemoveRange(replacedItems);
                        this.gnssAntennaGridViewModels.Value.AddRange(CreateGNSSAntennaCalibrationNodes(modifiedEntity));
                    }
                });
            }

            // This notification is raised for every catalog message and runs before the queued UI
            // update.
            this.NotifyOfPropertyChange("GNSSAntennaGridViewModels");
        }

        void IWeakEventListener<ProjectActivatingEventArgs>.Listen(object sender, ProjectActivatingEventArgs message)
        {
            // The project is taken while it is activating, so copying becomes possible as soon as
            // the project is set.
            this.projectPerspective = message.Project;
            this.NotifyOfPropertyChange("CanCopyToProject");
        }

        void IWeakEventListener<ProjectDeactivatedEventArgs>.Listen(object sender, ProjectDeactivatedEventArgs message)
        {
            this.projectPerspective = null;
            this.NotifyOfPropertyChange("CanCopyToProject");
        }

        #endregion Explicit interface implementations

        #region Overridden methods

        /// <summary>
        /// Called when activating.
        /// </summary>
        protected override void OnActivate()
        {
            base.OnActivate();

            ((WeakEventAggregator)this.activeSession.ProjectManager.EventAggregator).Subscribe(this);
            this.eventAggregator.Subscribe(this);
            this.SelectedGNSSAntennaGridViewModels.CollectionChanged += this.OnSelectedGNSSAntennaCollectionChanged;
            // The project may already be active before this tool subscribes, so the current one is
            // read directly here.
            this.projectPerspective = (ProjectPerspective)this.activeSession.ProjectManager.ActiveProject;
            // Reload only swaps in a new lazy collection. The catalog query runs on whichever
            // thread first reads GNSSAntennaGridViewModels.
            Task.Factory.StartNew(Reload);
        }

        /// <summary>
        /// Called when deactivating.
        /// </summary>
        protected override void OnDeactivate(bool close)
        {
            this.SelectedGNSSAntennaGridViewModels.CollectionChanged -= this.OnSelectedGNSSAntennaCollectionChanged;

            // A disposed session's project event aggregator is not touched. The global aggregator
            // is always unsubscribed.
            if (!this.activeSession.IsDisposed)
            {
                ((WeakEventAggregator)this.activeSession.ProjectManager.EventAggregator).Unsubscribe(this);
            }

            this.eventAggregator.Unsubscribe(this);

            base.OnDeactivate(close);
        }

        /// <summary>
        /// Called when initializing.
        /// </summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();
            // This must run before the first Reload reads the collection, because
            // CreateGNSSAntennaViewModels queries this perspective.
            this.globalPerspective = (GlobalPerspective)this.activeSession["__global"];
            this.DocumentContext = DocumentContextManager.Value.GetGlobalPredefinedDocumentContext();
        }

        #endregion Overridden methods

        #region Private methods

        /// <summary>
        /// The argument is typed as object because catalog change messages hand over entities
        /// untyped. It must be an IGNSSAntenna, otherwise the cast throws.
        /// </summary>
        private static IEnumerable<NodeViewModel<GNSSAntennaCalibrationGridViewModel>> CreateGNSSAntennaCalibrationNodes(object gnssAntenna)
        {
            var ga = (IGNSSAntenna)gnssAntenna;
            var groups = new List<NodeViewModel<GNSSAntennaCalibrationGridViewModel>>();
            // An antenna without a calibration list still gets one row, with a null calibration
            // and index -1, so it stays visible and deletable.
            if (ga.Calibrations == null)
            {
                groups.Add(new NodeViewModel<GNSSAntennaCalibrationGridViewModel>(
                    new GNSSAntennaCalibrationGridViewModel(DomainItemViewModelContext.Empty, ga, null, -1)));
                return groups;
            }

            // There is one row per calibration, and the index is the calibration's position in the
            // list. For example, an antenna with three calibrations yields rows with indexes 0, 1
            // and 2.
            groups.AddRange(ga.Calibrations.Select((c, i) => new NodeViewModel<GNSSAntennaCalibrationGridViewModel>(
                new GNSSAntennaCalibrationGridViewModel(DomainItemViewModelContext.Empty, ga, c, i))));
            return groups;
        }

        private BindableCollection<NodeViewModel<GNSSAntennaCalibrationGridViewModel>> CreateGNSSAntennaViewModels()
        {
            var viewModel = new BindableCollection<NodeViewModel<GNSSAntennaCalibrationGridViewModel>>();
            // The appender collects the clear and the additions into one batch on the bindable
            // collection, rather than raising a change per row.
            using (var appender = new BindableCollectionAppender<NodeViewModel<GNSSAntennaCalibrationGridViewModel>>(viewModel))
            {
                appender.Clear();
                foreach (var item in this.globalPerspective.QueryCache.GNSSAntennas)
                {
                    appender.AddRange(CreateGNSSAntennaCalibrationNodes(item));
                }
            }

            return viewModel;
        }

        /// <summary>
        /// The Can* properties depend on the whole selection, so any change to it refreshes all of
        /// them.
        /// </summary>
        private void OnSelectedGNSSAntennaCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            this.NotifyOfPropertyChange("CanDelete");
            this.NotifyOfPropertyChange(() => this.CanExport);
            this.NotifyOfPropertyChange(() => this.CanDelete);
            this.NotifyOfPropertyChange(() => this.CanCopyToProject);
        }

        private bool OnDeleteCanExecute(object obj)
        {
            return this.CanDelete;
        }

        private void OnDeleteExecute(object obj)
        {
            this.Delete(true);
        }

        private void Reload()
        {
            using (BusyManager.Instance.GetTicket(typeof(GNSSAntennasToolViewModel), Resources.GNSSAntennaManager_LoadingStatus))
            {
                // Each reload discards the previous rows and rebuilds them from the query cache.
                // The busy ticket covers only the swap, not the later build.
                this.gnssAntennaGridViewModels = new Lazy<BindableCollection<NodeViewModel<GNSSAntennaCalibrationGridViewModel>>>(this.CreateGNSSAntennaViewModels);
                this.NotifyOfPropertyChange("GNSSAntennaGridViewModels");
            }
        }
        #endregion Private methods
    }
}
