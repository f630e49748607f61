/*
 * Hosts the main window and wires its ribbon commands, its backstage navigation and the undo/redo
 * handling for whichever project is active. The constructor registers the commands, builds the
 * XAML content and subscribes the window to the event aggregator. Project activation and
 * deactivation messages set and clear the cached document context that undo and redo read. Loaded
 * and Unloaded attach and detach the pane-state handler on the shared dock pane manager. The
 * backstage helpers switch the selected backstage item, and for the tool pages they also activate
 * a specific tool view model inside the Tools conductor.
 */
using System;
using System.Linq;
using System.Configuration;
using System.Windows;
using System.Windows.Threading;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.ComponentModel.Contracts;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Data;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components;
using Alrinor.Sprout.Windows.Components.Backstage.Tools.ViewModels;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Shell.Instancing;
using Alrinor.Sprout.Windows.Styles;
using Alrinor.Sprout.Workspace.Project;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.RibbonView;
using FocusManager=System.Windows.Input.FocusManager;
using Keyboard=System.Windows.Input.Keyboard;

namespace Alrinor.Sprout.Windows.Shell.Views
{
    /// <summary>Interaction logic for ShellView.xaml.</summary>
    public partial class ShellView : RadWindow, IHandle<ProjectDeactivatingEventArgs>, IHandle<ProjectPostActivatedEventArgs>
    {
        #region Private fields

        /// <summary>
        /// Kept as fields because the CanUndo and CanRedo callbacks raise CanExecuteChanged on
        /// these same instances.
        /// </summary>
        DelegateCommand undoCommand;
        DelegateCommand redoCommand;
        DelegateCommand showFirstPaneCommand;
        DelegateCommand showSecondPaneCommand;
        DelegateCommand showThirdPaneCommand;

        private readonly IEventAggregator _eventAggregator;
        /// <summary>
        /// Null while no project is active, so undo and redo stay disabled until a project is
        /// activated.
        /// </summary>
        private IDocumentContext documentContext;
        /// <summary>
        /// Held as a Lazy export, so the manager is only resolved when the first project activation
        /// message arrives.
        /// </summary>
        private Lazy<IDocumentContextManager> _documentContextManager;
        #endregion

        #region Constructor

        /// <summary>
        /// Runs once per AppDomain, before the first ShellView is built.
        /// </summary>
        static ShellView()
        {
            RadRibbonWindow.IsWindowsThemeEnabled = true;
        }

        /// <summary>Initializes a new instance of the <see cref="ShellView" /> class.</summary>
        public ShellView()
        {
            // Runs before InitializeComponent, so the preset is already in place when the XAML
            // content is created.
            Office2013PaletteLoader.LoadCustomPreset();

            // The command lambdas refer to named XAML elements only when they run, so registering
            // them before InitializeComponent is fine.
            RegisterCommands();

            this.HostCreated += OnShellViewHostCreated;

            InitializeComponent();

            radRibbonView.Unloaded += OnShellViewUnloaded;
            radRibbonView.Loaded += OnShellViewLoaded;
            radRibbonView.PreviewSelectionChanged += RadRibbonView_PreviewSelectionChanged;

            // Subscribing this instance routes ProjectDeactivating and ProjectPostActivated
            // messages to the explicit Handle methods below.
            _eventAggregator = ServiceProvider.Current.GetExport<IEventAggregator>().Value;
            _eventAggregator.Subscribe(this);

            // A missing key returns null, and string.Equals with null gives false, so the size
            // caps apply only to this one setting value, in any letter case.
            var application = ConfigurationManager.AppSettings["Application"];
            if (string.Equals("Sprint", application, StringComparison.OrdinalIgnoreCase))
            {
                MaxHeight = 1060;
                MaxWidth = 1600;
            }

            _documentContextManager = ServiceProvider.Current.GetExport<IDocumentContextManager>();
        }

        private IDocumentContext DocumentContext
        {
            get
            {
                return documentContext;
            }
            set
            {
                documentContext = value;
            }
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Clearing the context makes CanUndo and CanRedo return false and turns Undo and Redo into
        /// no-ops.
        /// </summary>
        void IHandle<ProjectDeactivatingEventArgs>.Handle(ProjectDeactivatingEventArgs message)
        {
            DocumentContext = null;
        }

        void IHandle<ProjectPostActivatedEventArgs>.Handle(ProjectPostActivatedEventArgs message)
        {
            // The first activation forces the Lazy manager to resolve, then the context for the
            // activated project is looked up and cached.
            DocumentContext = _documentContextManager.Value.GetProjectDocumentContext(message.Project);
        }
        #endregion

        #region Backstage checks
        internal void CheckSelectedBackstageItem()
        {
            var selBackstageItem = ribbonBackstage.SelectedItem as RadRibbonBackstageItem;
            // Falls back to the project manager page when nothing is selected, when the selection
            // is not a backstage item, or when the selected item is disabled.
            if (selBackstageItem == null || !selBackstageItem.IsEnabled)
            {
                ribbonBackstage.SelectedItem = projectManagerBackStageItem;
            }
        }
        #endregion

        #region Ribbon Commands
        internal void ShowNewProject()
        {
            // New Project is made the default item only for now. The idle-priority callback
            // restores project manager as the default once pending dispatcher work is done.
            newProjectBackStageItem.IsDefault = true;
            projectManagerBackStageItem.IsDefault = false;
            ribbonBackstage.SelectedItem = newProjectBackStageItem;
            Dispatcher.BeginInvoke(new Action(() => { newProjectBackStageItem.IsDefault = false; projectManagerBackStageItem.IsDefault = true; }), DispatcherPriority.ApplicationIdle);
        }

        internal void ShowProjectManagment()
        {
            ribbonBackstage.SelectedItem = projectManagerBackStageItem;
        }

        #endregion

        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
            // Registered after base.OnInitialized, so the window and its ribbon view are both
            // handed to WindowPersistence once initialization has finished.
            WindowPersistence.Instance.Register(this);
            WindowPersistence.Instance.Register(radRibbonView);
        }

        protected override void OnKeyUp(System.Windows.Input.KeyEventArgs e)
        {
            // Only the left and right Shift keys publish the message. The base handler still runs
            // for every key.
            if (e.Key == System.Windows.Input.Key.LeftShift || e.Key == System.Windows.Input.Key.RightShift)
            {
                _eventAggregator.Publish(new ShiftKeyUpEventArgs());
            }
            base.OnKeyUp(e);
        }

        #region Private Methods

        /// <summary>
        /// The command parameter arrives as object and must be a bool, or the call does nothing.
        /// For example, with a parameter of true and "FirstPane" already visible, nothing changes.
        /// SetPaneVisibility runs only when the requested state differs from the current one.
        /// </summary>
        private static void ShowPanelDelegate(object paneName, object isVisible)
        {
            var dockPaneManager = DockPaneManagerProvider.Instance;
            if(!(isVisible is bool))
            {
                return;
            }
            var visible = (bool)isVisible;
            if (visible == dockPaneManager.IsVisible((string)paneName))
            {
                return;
            }
            dockPaneManager.SetPaneVisibility((string)paneName, visible, true);
        }

        private bool CanRedo(object obj)
        {
            var document = this.DocumentContext;
            if (document == null)
            {
                return false;
            }

            // The history gets a callback that queues redoCommand.RaiseCanExecuteChanged onto the
            // UI thread. The command is enabled only when the redo stack holds at least one entry.
            return document.Catalog.History.GetRedoStackCount(h => Execute.DeferOnUIThread(redoCommand.RaiseCanExecuteChanged)) > 0;
        }

        private bool CanUndo(object obj)
        {
            var document = this.DocumentContext;
            if (document == null)
            {
                return false;
            }

            // Same pattern as CanRedo, but against the undo stack and undoCommand.
            return document.Catalog.History.GetUndoStackCount(h => Execute.DeferOnUIThread(undoCommand.RaiseCanExecuteChanged)) > 0;
        }

        private void RegisterCommands()
        {

            // Undo and redo are project-scoped and are also handed to the operation-completed
            // refresh, so their enabled state is re-queried after operations.
            undoCommand = ProjectCommandEnforcer.CreateAndRegister("Command_UndoCommand", this.Undo, this.CanUndo);
            OperationCommandEnforcer.RefreshOnOperationCompleted(undoCommand);
            redoCommand = ProjectCommandEnforcer.CreateAndRegister("Command_RedoCommand", this.Redo, CanRedo);
            OperationCommandEnforcer.RefreshOnOperationCompleted(redoCommand);

            // Each pane command fixes its pane name and forwards the command parameter as the
            // requested visibility.
            showFirstPaneCommand = ProjectCommandEnforcer.CreateAndRegister("Command_ShowFirstPane", s => ShowPanelDelegate("FirstPane", s));
            showSecondPaneCommand = ProjectCommandEnforcer.CreateAndRegister("Command_ShowSecondPane", s => ShowPanelDelegate("SecondPane", s));
            showThirdPaneCommand = ProjectCommandEnforcer.CreateAndRegister("Command_ShowThirdPane", s => ShowPanelDelegate("ThirdPane", s));

            // These are registered through plain DelegateCommand rather than the project enforcer,
            // and their parameter is ignored.
            DelegateCommand.CreateAndRegister("Command_New", s => ShowNewProject());
            DelegateCommand.CreateAndRegister("Tools_About", s => this.ShowBackstageAboutPage());
            DelegateCommand.CreateAndRegister("Tools_HelpSupport", s => this.ShowBackstageHelpAndSupportPage());
            DelegateCommand.CreateAndRegister("Tools_CoordinateSystemManager", s => this.ShowBackstageCoordinateSystemManagerPage());
            DelegateCommand.CreateAndRegister("Tools_CodeManager", s => this.ShowBackstageCodeTableManagerPage());

        }

        private void Property_PaneStateChanged(object sender, Alrinor.Sprout.ComponentModel.Contracts.PaneStateChangedEventArgs e)
        {
            // Clears the selected ribbon tab when a pane changes state while the minimized
            // ribbon's popup is open.
            if (radRibbonView.IsMinimizedPopupOpen)
            {
                radRibbonView.SelectedItem = null;
            }
        }

        private void OnShellViewLoaded(object sender, System.Windows.RoutedEventArgs e)
        {
            var dockPaneManager = DockPaneManagerProvider.Instance;
            // Paired with the removal in OnShellViewUnloaded, so each load adds exactly one
            // handler.
            dockPaneManager.PaneStateChanged += this.Property_PaneStateChanged;

            // The backstage opens at startup only when no project was opened from the command
            // line. The check is deferred through WaitCursor until the application is idle.
            WaitCursor.ShowWaitUntilIdle(() =>
                                          {
                                               if (!ApplicationCommandLineChecker.Instance.IsProjectOpenedByCommandLine)
                                               {
                                                   radRibbonView.IsBackstageOpen = true;
                                               }
                                           });   
        }

        private void RadRibbonView_PreviewSelectionChanged(object sender, RadSelectionChangedEventArgs e)
        {
            RadRibbonView view = sender as RadRibbonView;
            // Acts only while the backstage is open. Otherwise tab selection leaves focus alone.
            if (view == null || view.Backstage == null || !view.IsBackstageOpen)
            {
                return;
            }

            var frameworkElement = Keyboard.FocusedElement as FrameworkElement;
            if (frameworkElement == null)
            {
                return;
            }

            FrameworkElement parent = frameworkElement.Parent as FrameworkElement;
            if (parent == null)
            {
                return;
            }

            // Walks up the logical parents of the focused element and moves focus, within its
            // focus scope, to the first focusable ancestor. For example, a TextBox inside a
            // non-focusable Grid inside a focusable control hands focus to that control. If no
            // ancestor is focusable, focus stays where it is.
            while (parent != null)
            {
                if (parent.Focusable)
                {
                    FocusManager.SetFocusedElement(FocusManager.GetFocusScope(frameworkElement), parent);
                    break;
                }
                parent = parent.Parent as FrameworkElement;
            }
        }

        private void OnShellViewUnloaded(object sender, System.Windows.RoutedEventArgs e)
        {
            var dockPaneManager = DockPaneManagerProvider.Instance;
            // Removing the handler keeps the shared dock pane manager's event from holding a
            // reference to this view after unload.
            dockPaneManager.PaneStateChanged -= Property_PaneStateChanged;
        }

        private void Redo(object obj)
        {
            // Same null guard as CanRedo, in case the command runs after the project has been
            // deactivated.
            var document = this.DocumentContext;
            if (document == null)
            {
                return;
            }

            document.Catalog.History.Redo();
        }
        #region Ribbon Logic
        private void OnShellViewHostCreated(object sender, HostWindowCreatedEventArgs e)
        {
            // Makes the host window created for this RadWindow the application's main window.
            System.Windows.Application.Current.MainWindow = e.HostWindow;
        }

        private void ShowBackstageAboutPage()
        {
            ribbonBackstage.SelectedItem = aboutBackStageItem;
        }

        private void ShowBackstageCodeTableManagerPage()
        {
            // Selects the Tools page first. If its content's DataContext is a one-active
            // conductor, the code manager tool item is activated. Otherwise only the page
            // selection takes effect.
            ribbonBackstage.SelectedItem = toolsBackStageItem;
            var toolsView = toolsBackStageItem.Content as FrameworkElement;
            var toolWindow = toolsView?.DataContext as Conductor<ToolsItem>.Collection.OneActive;

            if (toolWindow != null)
            {

                var firstToolWindow = toolWindow.Items.FirstOrDefault(i => i is CodeManagerToolViewModel);

                if (firstToolWindow != null)
                {
                    toolWindow.ActivateItem(firstToolWindow);
                }
            }
        }

        private void ShowBackstageCoordinateSystemManagerPage()
        {
            // Same steps as the code table page, but it activates the coordinate system manager
            // tool item.
            ribbonBackstage.SelectedItem = toolsBackStageItem;
            var toolsView = toolsBackStageItem.Content as FrameworkElement;
            var toolWindow = toolsView?.DataContext as Conductor<ToolsItem>.Collection.OneActive;

            if (toolWindow != null)
            {

                var firstToolWindow = toolWindow.Items.FirstOrDefault(i => i is CoordinateSystemManagerToolViewModel);

                if (firstToolWindow != null)
                {
                    toolWindow.ActivateItem(firstToolWindow);
                }
            }
        }

        private void ShowBackstageHelpAndSupportPage()
        {
            ribbonBackstage.SelectedItem = helpAndSupportBackStageItem;
        }

        private void Undo(object obj)
        {
            // Mirrors Redo. With no active project the call does nothing.
            var document = this.DocumentContext;
            if (document == null)
            {
                return;
            }

            document.Catalog.History.Undo();
        }

        #endregion
        #endregion
    }
}
