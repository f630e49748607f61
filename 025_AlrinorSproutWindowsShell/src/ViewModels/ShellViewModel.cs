using Caliburn.Micro;
using Alrinor.Common;
using Alrinor.Sprout.Branding;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.ComponentModel.Contracts;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Data;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Licensing;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Service.Contracts.Telematics;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Utility.Events;
using Alrinor.Sprout.Windows.Components;
using Alrinor.Sprout.Windows.Components.Backstage.About.ViewModels;
using Alrinor.Sprout.Windows.Components.Backstage.HelpAndSupport.ViewModels;
using Alrinor.Sprout.Windows.Components.Backstage.InfoAndSettings.ViewModels;
using Alrinor.Sprout.Windows.Components.Backstage.Misc.ViewModels;
using Alrinor.Sprout.Windows.Components.Backstage.Preferences.ViewModels;
using Alrinor.Sprout.Windows.Components.Backstage.Project.ViewModels;
using Alrinor.Sprout.Windows.Components.Backstage.Services.ViewModels;
using Alrinor.Sprout.Windows.Components.Backstage.Tools.ViewModels;
using Alrinor.Sprout.Windows.Components.Backstage.Welcome.ViewModels;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Data;
using Alrinor.Sprout.Windows.Components.Data.ViewModels;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;
using Alrinor.Sprout.Workspace.Session;
using NLog;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;

namespace Alrinor.Sprout.Windows.Shell.ViewModels
{
    /// <summary>
    /// This is the ViewModel of Sprout's shell user interface.
    /// </summary>
    [Export(typeof(IShell))]
    public sealed partial class ShellViewModel : global::Caliburn.Micro.Conductor<global::Caliburn.Micro.Screen>.Collection.AllActive, IShell, IPartImportsSatisfiedNotification, IHandle<ProjectEventArgs>,
        IHandle, IHandle<LicenseInformationChangedEventArgs>, IWeakEventListener<SessionClosingEventArgs>, global::Alrinor.Sprout.Utility.Events.IWeakEventListener, IShellViewModel, IDragDropHandler
    {
        static readonly Logger logger = NLog.LogManager.GetCurrentClassLogger();

        readonly Session session;

        readonly DelegateCommand dumpProjectCommand;

        readonly IEventAggregator eventAggregator;

        readonly ICommand f4PressedCommand;

        readonly ICommand f6PressedCommand;

        readonly ICommand f7PressedCommand;

        readonly Alrinor.Sprout.ComponentModel.Contracts.ISproutWindowManager windowManager;

        [Import]
        DockingViewModel dockingViewModel;

        Lazy<Boolean> hasProjects;

        Boolean isBackstageOpen;

        RibbonTabViewModel selectedTab;

        readonly BackstageViewModel backstageViewModel;

        readonly ICommand enterPressedCommand;

        readonly ICommand escPressedCommand;

        readonly FooterViewModel footerViewModel;

        readonly ICommand maximizeCommand;

        readonly ICommand minimizeCommand;

        readonly ProgressViewModel progressViewModel;

        readonly ICommand restoreCommand;

        readonly BindableCollection<RibbonTabViewModel> tabsCollection = new BindableCollection<RibbonTabViewModel>();

        /// <summary>
        /// Initializes a new instance of the <see cref="ShellViewModel"/> class.
        /// </summary>
        /// <param name="eventAggregator">The event aggregator.</param>
        /// <param name="windowManager">The window manager.</param>
        [ImportingConstructor]
        public ShellViewModel(IEventAggregator eventAggregator, Alrinor.Sprout.ComponentModel.Contracts.ISproutWindowManager windowManager)
        {
            if (eventAggregator == null)
            {
                throw new ArgumentNullException("eventAggregator");
            }

            if (windowManager == null)
            {
                throw new ArgumentNullException("windowManager");
            }

            // The constructor depends on an active session existing before MEF composes the shell;
            // without one it throws rather than leaving every project-related member to fail later
            // on a null session.
            this.session = (Session)SessionManager.Instance.ActiveSession;

            if (this.session == null)
            {
                throw new ActiveSessionRequiredException();
            }

            DisplayName = Product.LongName;

            this.eventAggregator = eventAggregator;
            // HasProjects is computed lazily on first read; the cached value is recomputed each
            // time the backstage opens and raises a change notification for it.
            this.hasProjects = new Lazy<Boolean>(this.HasProjectsCallback);

            // view models
            // The program's one window manager (097's SproutWindowManager) serves both window manager contracts.
            this.backstageViewModel = new BackstageViewModel(eventAggregator, (Alrinor.Sprout.Windows.ISproutWindowManager)windowManager, this);
            this.windowManager = windowManager;

            this.footerViewModel = new FooterViewModel(DockPaneManagerProvider.Instance, ServiceProvider.Current.GetExport<ITelematicsService>().Value);

            // commands
            this.enterPressedCommand = new DelegateCommand(this.PublishEnterPressed);
#if OTHER_DOMAIN_VERSION // F4Pressed exists in no version
            this.f4PressedCommand = new DelegateCommand(this.F4Pressed);
#endif
            this.f6PressedCommand = new DelegateCommand(this.F6Pressed);
#if OTHER_DOMAIN_VERSION // F7Pressed exists in no version
            this.f7PressedCommand = new DelegateCommand(this.F7Pressed);
#endif
            this.escPressedCommand = new DelegateCommand(this.PublishEscPressed);

            this.dumpProjectCommand = new DelegateCommand(this.DumpProject);

            // These registrations run during construction, so the save and close handlers are
            // bound before the shell is shown and for as long as the registries keep them.
#if OTHER_DOMAIN_VERSION // the command keys (Resources.CommandKey_LocalSave, Interactivity.Commands) and CloseBackground exist in no part
            ProjectCommandEnforcer.CreateAndRegister(Properties.Resources.CommandKey_LocalSave, this.Reload);
            DelegateCommand.CreateAndRegister(Interactivity.Commands.CommandKeyClose, this.CloseBackground);
#endif

            // data
            this.progressViewModel = new ProgressViewModel();
        }

        #region dragDrop Callbacks

        public System.Windows.DragDropEffects DragOver(DropDetails dropDetails)
        {
            // A dragged item that is not a sequence of strings is treated as an empty list, so the
            // drag shows no drop effect instead of throwing.
            var droppedItems = (dropDetails.DraggedItem as IEnumerable<string>)?.ToList() ?? new List<string>();
            var supportedFiles = GetSupportedFiles(droppedItems);

            return CanExecuteFileDrop(supportedFiles) ? DragDropEffects.Copy : DragDropEffects.None;
        }

        public void DropCompleted()
        {
        }

        public object GetDraggedItem()
        {
            return null;
        }

        /// <summary>
        /// This is async void, so an exception thrown here is not returned to the drag-drop caller
        /// and surfaces on the UI dispatcher instead.
        /// </summary>
        public async void Drop(DropDetails dropDetails)
        {
            var dropData = dropDetails.DraggedItem as DataObject;

            // Each dropped file passes its containing directory, not the file path itself, to
            // ImportOrOpenProject, so several files in one folder repeat the same call once per
            // file.
            foreach (var ee01Fileroute in (IEnumerable<String>)dropData.GetData(DataFormats.FileDrop))
            {
#if OTHER_DOMAIN_VERSION // the catalog is no DataContext in the built parts, and DataContext has no ImportOrOpenProject
                DataContext dataContext;
                // Casting the active project's catalog requires an open project; with none,
                // ActiveProject is null and this line throws.
                dataContext = (DataContext)this.ActiveProject.Catalog;
                dataContext.ImportOrOpenProject(null, Path.GetDirectoryName(ee01Fileroute), false);
#endif
            }
        }
        #endregion

        #region HandleMessage

        public void LaunchHelpIndex()
        {
            ServiceProvider.Current.GetExport<IHelpBrowser>().Value.Open();
        }

        /// <summary>
        /// Shows the export project dialog.
        /// </summary>
        public void OnClickExportProject()
        {
            this.CloseBackstage();
            // The export runs against the active project's catalog, so this requires an open
            // project; with none, ActiveProject is null and the line throws.
#if OTHER_DOMAIN_VERSION // the catalog is no DataContext in the built parts
            DataContext project = (DataContext)this.ActiveProject.Catalog;
            ImportExportManager.DefaultInstance.OpenExport(project, null, null);
#endif
        }

        /// <summary>
        /// Shows the import project dialog.
        /// </summary>
        public void OnClickImportProject()
        {
            this.CloseBackstage();
            ImportExportManager.DefaultInstance.OpenImport();
        }

        /// <summary>
        /// Shows the save-as page of the backstage.
        /// </summary>
        public void OnClickProjectSaveAs()
        {
            this.ProjectSaveAs();
        }

        /// <summary>
        /// Opens the backstage.
        /// </summary>
        public void OpenBackstage()
        {
            this.IsBackstageOpen = true;
        }

        /// <summary>
        /// Closes the backstage.
        /// </summary>
        public void CloseBackstage()
        {
            this.IsBackstageOpen = false;
        }

        public void Initialize()
        {
        }

        /// <summary>
        /// Closes the project.
        /// </summary>
        public void CloseProject()
        {
            // The busy ticket is released in a continuation that runs whether or not CloseProject
            // faults, so the busy state always clears; any exception from the close is left on the
            // task and not observed here.
            BusyTicket busyTicket = BusyManager.Instance.GetTicket(this.GetType(), "Closing...");
            // The close runs on a thread-pool task to keep the UI thread responsive while the busy
            // indicator is displayed.
#if OTHER_DOMAIN_VERSION // ProjectManager.CloseProject and BusyManager.Remove exist in no part; CloseActiveProject (ShellViewModel.DropAndCloseProject) closes it and releases the ticket
            Task.Factory.StartNew(() => this.session.ProjectManager.CloseProject())
                .ContinueWith(task => BusyManager.Instance.Remove(busyTicket));
#else
            this.CloseActiveProject(busyTicket);
#endif
        }

        #endregion

        #region Commands

        public ICommand EnterPressedCommand
        {
            get
            {
                return this.enterPressedCommand;
            }
        }

        /// <summary>
        /// Gets the maximize window.
        /// </summary>
        public ICommand MaximizeCommand
        {
            get
            {
                return this.maximizeCommand;
            }
        }

        /// <summary>
        /// Gets the minimize window.
        /// </summary>
        public ICommand MinimizeCommand
        {
            get
            {
                return this.minimizeCommand;
            }
        }

        /// <summary>
        /// Gets the restore window.
        /// </summary>
        public ICommand RestoreCommand
        {
            get
            {
                return this.restoreCommand;
            }
        }

        public ICommand EscPressedCommand
        {
            get
            {
                return this.escPressedCommand;
            }
        }

        public ICommand F4PressedCommand
        {
            get
            {
                return this.f4PressedCommand;
            }
        }

        public ICommand F6PressedCommand
        {
            get
            {
                return this.f6PressedCommand;
            }
        }

        public ICommand F7PressedCommand
        {
            get
            {
                return this.f7PressedCommand;
            }
        }

        public ICommand DumpProjectCommand => this.dumpProjectCommand;


        #endregion

        #region Properties

        /// <summary>
        /// Gets the backstage view model.
        /// </summary>
        public BackstageViewModel Backstage
        {
            get { return this.backstageViewModel; }
        }

        public DockingViewModel DockingViewModel
        {
            get { return this.dockingViewModel; }
        }

        public FooterViewModel FooterViewModel
        {
            get { return this.footerViewModel; }
        }

        public ProgressViewModel ProgressViewModel
        {
            get { return this.progressViewModel; }
        }

        public BindableCollection<RibbonTabViewModel> Tabs
        {
            get { return this.tabsCollection; }
        }

        public String Format
        {
            get { return DataFormats.FileDrop; }
        }

        public Boolean IsBackstageOpen
        {
            get
            {
                return this.isBackstageOpen;
            }

            set
            {
                // Returning early on an unchanged value avoids clearing the busy entry and raising
                // notifications for a no-op assignment.
                if (this.isBackstageOpen == value)
                {
                    return;
                }

                // Opening or closing the backstage clears the shell's busy entry before the view
                // updates.
#if OTHER_DOMAIN_VERSION // BusyManager holds tickets, no Remove by job
                BusyManager.Instance.Remove(this.GetType(), "ShellViewModel");
#endif
                this.isBackstageOpen = value;
                ((global::Caliburn.Micro.PropertyChangedBase)this).NotifyOfPropertyChange("IsBackstageOpen");
                // HasProjects is re-announced only on opening, so bindings re-read it when the
                // backstage becomes visible.
                if (this.isBackstageOpen)
                {
                    this.hasProjects = new Lazy<Boolean>(this.HasProjectsCallback);
                    ((global::Caliburn.Micro.PropertyChangedBase)this).NotifyOfPropertyChange("HasProjects");
                }
            }
        }

        public Boolean HasProjects
        {
            get
            {
                return this.hasProjects.Value;
            }
        }

        public Boolean HasActiveProject
        {
            get
            {
                // While the session is closing, the shell reports no active project, whatever the
                // project manager still holds.
#if OTHER_DOMAIN_VERSION // Session has no IsClosing
                if (this.session.IsClosing)
                {
                    return false;
                }
#endif

                return this.session.ProjectManager.HasActiveProject;
            }
        }

        #endregion

        #region Selected Tabs

        public RibbonTabViewModel SelectedTab
        {
            get
            {
                return this.selectedTab;
            }

            set
            {
                // Any tab change clears the shell's busy entry first, even when the same tab is
                // reassigned.
#if OTHER_DOMAIN_VERSION // BusyManager holds tickets, no Remove by job
                BusyManager.Instance.Remove(this.GetType(), "ShellViewModel");
#endif

                // The event captures the old tab before the field is overwritten; reordering these
                // steps would make both values equal.
                RibbonTabChangedEvent tabChangedEvent = new RibbonTabChangedEvent
                {
                    NewSelectedTab = value,
                    PreviousSelectedTab = this.selectedTab
                };

                this.selectedTab = value;

                ((global::Caliburn.Micro.PropertyChangedBase)this).NotifyOfPropertyChange("SelectedTab");

                // Subscribers receive the event only after the property-change notification, so
                // they see the new SelectedTab already in place.
                this.eventAggregator.Publish(tabChangedEvent);
            }
        }

        #endregion

        #region Properties bound with ARM Menu Properties

        /// <summary>
        /// Gets the About ARM Menu
        /// </summary>
        public AboutViewModel About
        {
            get
            {
                return this.Backstage.About;
            }
        }

        /// <summary>
        /// Gets the Help And Support ARM Menu
        /// </summary>
        public HelpAndSupportViewModel HelpAndSupport
        {
            get
            {
                return this.Backstage.HelpAndSupport;
            }
        }

        /// <summary>
        /// Gets the Info And Setting ARM Menu
        /// </summary>
        public InfoAndSettingViewModel InfoAndSettings
        {
            get
            {
                return this.Backstage.InfoAndSettings;
            }
        }

        /// <summary>
        /// Gets the New Project ARM Menu
        /// </summary>
        public NewProjectViewModel NewProject
        {
            get
            {
                return this.Backstage.NewProject;
            }
        }

        /// <summary>
        /// Gets the Program Preferences ARM Menu
        /// </summary>
        public ProgramPreferencesViewModel ProgramPreferences
        {
            get
            {
                return this.Backstage.ProgramPreferences;
            }
        }

        /// <summary>
        /// Gets the Services ARM Menu
        /// </summary>
        public ServicesViewModel Services
        {
            get
            {
                return this.Backstage.Services;
            }
        }

        /// <summary>
        /// Gets the Tools ARM Menu
        /// </summary>
        public ToolsMenuViewModel Tools
        {
            get
            {
                return this.Backstage.Tools;
            }
        }

        /// <summary>
        /// Gets the Welcome Page ARM Menu
        /// </summary>
        public WelcomeViewModel WelcomePage
        {
            get
            {
                return this.Backstage.WelcomePage;
            }
        }

        /// <summary>
        /// Gets the Project Manager ARM Menu
        /// </summary>
        public ProjectManagerViewModel ProjectManager
        {
            get
            {
                return this.Backstage.ProjectManager; 
            }
        }

        ProjectPerspective ActiveProject
        {
            get
            {
                // A direct cast: if the project manager holds an active project of another type,
                // this throws an InvalidCastException.
                return (ProjectPerspective)this.session.ProjectManager.ActiveProject;
            }
        }

        #endregion

        IProjectCatalog ActiveCatalog
        {
            get
            {
                ProjectPerspective projectPerspective = this.ActiveProject;
                // Unlike ActiveProject callers elsewhere, this returns null when no project is
                // open.
                if (projectPerspective == null)
                    return null;
                return projectPerspective.Catalog;
            }
        }

        String WindowTitle
        {
            get
            {
                String productName = Product.LongName;
                // With no active project, or while the session is closing, the title is just the
                // product name.
                if (!this.HasActiveProject)
                {
                    return productName;
                }

                String readOnlySuffix;
#if OTHER_DOMAIN_VERSION // 048's InfoAndSettingViewModel has no IsReadOnly
                if (this.Backstage.InfoAndSettings.IsReadOnly)
                {
                    // The suffix carries its own closing bracket, and the format adds another one
                    // after it.
                    readOnlySuffix = string.Concat("- ", Alrinor.Sprout.Windows.Shell.Properties.Resources.Window_Title_ReadOnly, "]");
                }
                else
#endif
                {
                    readOnlySuffix = string.Empty;
                }

                // Example: a catalog at C:\Jobs\Site12.cogo yields the file name "Site12"; the
                // read-only suffix then goes inside the brackets after it, followed by the product
                // name.
                String fileName = Path.GetFileNameWithoutExtension(Alrinor.Sprout.Dom.StorageReferenceExtensions.LocalDatabasePath(this.ActiveProject.Catalog.Storage));

                return string.Format(CultureInfo.CurrentCulture, "{0} [{1}] {2}", fileName, readOnlySuffix, productName);
            }
        }
    }
}
