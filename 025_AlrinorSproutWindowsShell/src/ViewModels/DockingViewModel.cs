namespace Alrinor.Sprout.Windows.Shell.ViewModels
{
  using System;
  using System.Collections.Concurrent;
  using System.Collections.Generic;
  using System.ComponentModel.Composition;
  using System.Linq;
  using System.Windows;
  using Caliburn.Micro;
  using Dom;
  using Interactivity;
  using Alrinor.Sprout.ComponentModel.Contracts;
  using Alrinor.Sprout.Core.Modularity;
  using Alrinor.Sprout.Extensions;
  using Alrinor.Sprout.Persistence;
  using Alrinor.Sprout.Utility;
  using Alrinor.Sprout.Utility.Events;
  using Alrinor.Sprout.Windows.Components.Cogo.ViewModels;
  using Alrinor.Sprout.Windows.Components.Contracts;
  using Alrinor.Sprout.Windows.Components.Geospatial.Tools;
  using Alrinor.Sprout.Windows.Components.Imaging.Tools;
  using Alrinor.Sprout.Windows.Components.Meshing.ViewModels;
  using Alrinor.Sprout.Windows.Components.ObjectInspector.ViewModels;
  using Alrinor.Sprout.Windows.Components.ProjectNavigator.ViewModels;
  using Alrinor.Sprout.Windows.Components.PropertyViewer;
  using Alrinor.Sprout.Windows.Components.PropertyViewer.Tools.ViewModels;
  using Alrinor.Sprout.Windows.Components.Scanning.Clipping;
  using Alrinor.Sprout.Windows.Components.Scanning.ReduceScans.ViewModels;
  using Alrinor.Sprout.Windows.Components.Tools.RenameTool.ViewModels;
  using Alrinor.Sprout.Windows.Components.ViewModels;
  using Alrinor.Sprout.Windows.Controls.GraphicalView;
  using Alrinor.Sprout.Windows.Events;
  using Alrinor.Sprout.Workspace;
  using Alrinor.Sprout.Workspace.Project;
  using Alrinor.Sprout.Workspace.Session;
  using Telerik.Windows.Controls;
  using ClipAndSaveViewModel = Alrinor.Sprout.Windows.Components.Geospatial.Tools.ClipAndSaveViewModel;
  using CreateObjectConductorViewModel = Alrinor.Sprout.Windows.Components.PropertyViewer.Tools.ViewModels.CreateObjectConductorViewModel;

  /// <summary>
  /// Docking view model.
  /// </summary>
  [SproutExport(typeof(DockingViewModel))]
  public sealed class DockingViewModel : Conductor<Screen>.Collection.AllActive,
    Alrinor.Sprout.Utility.Events.IWeakEventListener, IWeakEventListener<ProjectPostActivatedEventArgs>, IWeakEventListener<ProjectDeactivatingEventArgs>,
    IWeakEventListener<SessionClosingEventArgs>
  {
    private static readonly Lazy<IDocumentContextManager> LazyDocumentContextManager =
      new Lazy<IDocumentContextManager>( () => ServiceProvider.Current.GetExport<IDocumentContextManager>().Value );

    /// <summary>
    /// These are the panes whose visibility is remembered and restored per project. State changes
    /// from any other pane are ignored in OnPaneStateChanged.
    /// </summary>
    private readonly HashSet<string> paneKeysToSave = new HashSet<string>
    {
      DockPaneKeys.ImageGroupViewerPaneKey,
#if OTHER_DOMAIN_VERSION // panes no part names (031's DockPaneKeys has no measure, software update or script output pane)
      DockPaneNames.MeasurePane,
#endif
      DockPaneKeys.InspectorPaneKey,
      DockPaneKeys.NavigatorPaneKey,
      DockPaneKeys.PropertyGridPaneKey,
      DockPaneKeys.ReportPaneKey,
#if OTHER_DOMAIN_VERSION
      DockPaneNames.SoftwareUpdate,
      DockPaneNames.UserScriptOutput
#endif
    };

    private readonly ProjectDocumentProvider graphicalViewProvider;
    /// <summary>
    /// A key in this map with a null value means no answer is held yet. Its value is reread from
    /// the pane manager on the next call to IsVisibleForSaving.
    /// </summary>
    private readonly ConcurrentDictionary<string, bool?> paneKeyConfiguredAsVisibility = new ConcurrentDictionary<string, bool?>();
    private IDockPaneManager dockPaneManager;
    private bool hasProjectLoaded;
    private bool isRestoringLayout;
    private readonly ClipAndSaveViewModel clipAndSaveWindow;
    private readonly Screen clipPointCloudWindow;
    private readonly Screen cogoWindow;
    private readonly ContourWindowViewModel contourWindow;
    private readonly Screen copyFromCadSettingsWindow;
    private readonly CreateObjectConductorViewModel createObjectWindow;
    private IDocumentContext documentContext;
    private readonly UIElement documentHost;
    private readonly Screen imageGroupViewer;
    private readonly Caliburn.Micro.Screen objectInspector;
    private readonly ProjectCoordinatesWindowViewModel projectCoordinatesWindow;
    private readonly Screen projectNavigator;
    private readonly Screen projectPropertyGrid;
    private readonly Screen reduceScansWindow;
    private readonly Screen renameToolWindow;
    private readonly Screen volumeWindow;

    /// <summary>
    /// ctor for Docking view model.
    /// </summary>
    /// <param name="eventAggregator">Application event aggregator.</param>
    [ImportingConstructor]
    public DockingViewModel(IEventAggregator eventAggregator)
    {
      // The document conductor is added and activated first, before the tool panes. The graphical
      // view provider is added to this conductor as its single active document.
      var documentWindows = new Conductor<Screen>.Collection.OneActive();

      this.Items.Add(documentWindows);

      this.ActivateItem(documentWindows);

      this.projectNavigator = new ProjectNavigatorViewModel();

      this.objectInspector = new ObjectInspectorViewModel();

      this.projectPropertyGrid = new ProjectPropertyGridViewModel();

      this.cogoWindow = new CogoWindowViewModel();

      this.copyFromCadSettingsWindow = new CADSettingsWindowViewModel();

      this.volumeWindow = new VolumeWindowViewModel();

      this.clipAndSaveWindow = new ClipAndSaveViewModel();

      this.contourWindow = new ContourWindowViewModel();

      this.imageGroupViewer = ImageGroupViewerViewModel.Instance;

      this.projectCoordinatesWindow = new ProjectCoordinatesWindowViewModel();

      this.createObjectWindow = new CreateObjectConductorViewModel();

      this.renameToolWindow = new RenameWindowViewModel( eventAggregator );

      this.clipPointCloudWindow = new ClipPointCloudWindowViewModel();

      this.reduceScansWindow = new ReduceScansWindowViewModel();

      this.Items.Add(this.projectNavigator);

      this.Items.Add(this.objectInspector);

      this.Items.Add(this.projectPropertyGrid);

      this.Items.Add(this.copyFromCadSettingsWindow);

      this.Items.Add(this.cogoWindow);

      this.Items.Add(this.volumeWindow);

      this.Items.Add(this.contourWindow);

      this.Items.Add(this.clipAndSaveWindow);

      this.Items.Add(this.projectCoordinatesWindow);

      this.Items.Add(this.createObjectWindow);

      this.Items.Add(this.imageGroupViewer);

      this.Items.Add(this.clipPointCloudWindow);

      this.Items.Add(this.reduceScansWindow);

      this.graphicalViewProvider = new ProjectDocumentProvider( eventAggregator, ProjectDisplayManager.ShapeManager );

      this.documentHost = (UIElement)this.graphicalViewProvider.GetView();

      documentWindows.Items.Add(this.graphicalViewProvider);

      documentWindows.ActivateItem(this.graphicalViewProvider);

      // Dispose is driven by dispatcher shutdown and not by the conductor closing.
      System.Windows.Application.Current.Dispatcher.ShutdownStarted += this.OnShutdownStarted;
    }

    /// <summary>
    /// Gets the clip window view model.
    /// </summary>
    public ClipAndSaveViewModel ClipAndSaveWindow
    {
      get
      {
        return this.clipAndSaveWindow;
      }
    }

    /// <summary>
    /// Gets the clip point cloud window view model.
    /// </summary>
    public Screen ClipPointCloudWindow
    {
      get
      {
        return this.clipPointCloudWindow;
      }
    }

    /// <summary>
    /// Gets the COGO window view model.
    /// </summary>
    public Screen CogoWindow
    {
      get
      {
        return this.cogoWindow;
      }
    }

    /// <summary>
    /// Gets the contour window view model.
    /// </summary>
    public ContourWindowViewModel ContourWindow
    {
      get
      {
        return this.contourWindow;
      }
    }

    /// <summary>
    /// Gets the copy from CAD settings window view model.
    /// </summary>
    public Screen CopyFromCadSettingsWindow
    {
      get
      {
        return this.copyFromCadSettingsWindow;
      }
    }

    /// <summary>
    /// Gets the create object window view model.
    /// </summary>
    public CreateObjectConductorViewModel CreateObjectWindow
    {
      get
      {
        return this.createObjectWindow;
      }
    }

    /// <summary>
    /// Gets the document context.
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
    /// Gets the document host.
    /// </summary>
    public UIElement DocumentHost
    {
      get
      {
        return this.documentHost;
      }
    }

    /// <summary>
    /// Gets a value indicating a project has been loaded.
    /// </summary>
    public bool HasActiveProject
    {
      get
      {
        return this.hasProjectLoaded;
      }

      set
      {
        if (this.HasActiveProject.Equals(value))
        {
          return;
        }

        this.hasProjectLoaded = value;

        this.NotifyOfPropertyChange("HasActiveProject");
      }
    }

    /// <summary>
    /// Gets the image group viewer view model.
    /// </summary>
    public Screen ImageGroupViewer
    {
      get
      {
        return this.imageGroupViewer;
      }
    }

    /// <summary>
    /// Gets the object inspector view model.
    /// </summary>
    public Screen ObjectInspector
    {
      get
      {
        return this.objectInspector;
      }
    }

    /// <summary>
    /// Gets the project coordinates window view model.
    /// </summary>
    public ProjectCoordinatesWindowViewModel ProjectCoordinatesWindow
    {
      get
      {
        return this.projectCoordinatesWindow;
      }
    }

    /// <summary>
    /// Gets the user controls for the project navigator.
    /// </summary>
    public Screen ProjectNavigator
    {
      get
      {
        return this.projectNavigator;
      }
    }

    /// <summary>
    /// Gets the project property grid view model.
    /// </summary>
    public Screen PropertyGrid
    {
      get
      {
        return this.projectPropertyGrid;
      }
    }

    /// <summary>
    /// Gets the reduce scans window view model.
    /// </summary>
    public Screen ReduceScansWindow
    {
      get
      {
        return this.reduceScansWindow;
      }
    }

    /// <summary>
    /// Gets the rename tool view model.
    /// </summary>
    public Screen RenameToolWindow
    {
      get
      {
        return this.renameToolWindow;
      }
    }

    /// <summary>
    /// Gets the volume window view model.
    /// </summary>
    public Screen VolumeWindow
    {
      get
      {
        return this.volumeWindow;
      }
    }

    /// <summary>
    /// Dispose the docking view model context.
    /// </summary>
    public void Dispose()
    {
      this.graphicalViewProvider.Dispose();

      // Disposes every conductor item, including the document conductor and the shared
      // ImageGroupViewerViewModel.Instance.
      foreach (var each in this.Items)
      {
        each.TryDispose();
      }
    }

    void IWeakEventListener<ProjectDeactivatingEventArgs>.Listen(object sender, ProjectDeactivatingEventArgs message)
    {
      this.DocumentContext = null;

      this.NotifyOfPropertyChange("DocumentContext");

      this.HasActiveProject = false;

      // Saving is queued on the UI thread, so it runs after this handler returns. By then
      // DocumentContext is already null and HasActiveProject is already false.
      Execute.BeginOnUIThread( () => this.SaveAndUnsubscribe() );
    }

    void IWeakEventListener<ProjectPostActivatedEventArgs>.Listen(object sender, ProjectPostActivatedEventArgs message)
    {
      // The document context manager is resolved through ServiceProvider only on first use, and
      // that instance is shared by every DockingViewModel.
      this.DocumentContext = LazyDocumentContextManager.Value.GetProjectDocumentContext(message.Project);

      this.NotifyOfPropertyChange("DocumentContext");

      this.HasActiveProject = true;

      // Loading is queued after DocumentContext and HasActiveProject are set for the new project.
      Execute.BeginOnUIThread( () => this.LoadAndSubscribe() );
    }

    void IWeakEventListener<SessionClosingEventArgs>.Listen(object sender, SessionClosingEventArgs message)
    {
    }

    /// <summary>
    /// Initializes the context for the event aggregator.
    /// </summary>
    protected override void OnInitialize()
    {
      base.OnInitialize();

      var session = SessionManager.Instance.ActiveSession;

      // Subscribing needs both the session's and the project manager's event aggregators, so
      // initialising without an active session throws.
      if (session == null)
      {
        throw new ActiveSessionRequiredException();
      }

      SessionManager.Instance.EventAggregator.Subscribe(this);

      session.ProjectManager.EventAggregator.Subscribe(this);

      this.dockPaneManager = DockPaneManagerProvider.Instance;

      WindowPersistence.Instance.DockingLayoutLoaded += this.OnDockingLayoutLoaded;

      WindowPersistence.Instance.DockingLayoutSaving += this.OnDockingLayoutSaving;
    }

    private void OnDockingLayoutSaving(object sender, DockingLayoutSavingEventArgs e)
    {
#if OTHER_DOMAIN_VERSION // Session.IsVisibleSerializationTag and RadSplitContainer.EnumeratePanes exist in no part
      if (!string.IsNullOrEmpty(e.AffectedElementSerializationTag) &&
          this.paneKeyConfiguredAsVisibility.TryGetValue(e.AffectedElementSerializationTag, out var value) &&
          value.HasValue)
      {
        // Writes the remembered visibility into the saved properties for this element. The entry
        // is left unchanged when no key is remembered or its value is null.
        e.ElementProperties[Session.IsVisibleSerializationTag] = value.Value.ToString();
      }

      var radSplitContainer = e.AffectedElement as RadSplitContainer;

      if (radSplitContainer == null)
      {
        return;
      }

      foreach (var radPane in radSplitContainer.EnumeratePanes())
      {
        var paneKeyConfigured = (string)RadDocking.GetSerializationTag(radPane);

        if (string.IsNullOrEmpty(paneKeyConfigured) ||
            !this.paneKeyConfiguredAsVisibility.TryGetValue(paneKeyConfigured, out var visible))
        {
          continue;
        }

        // A split container counts as visible in the saved layout once any of its panes is
        // remembered as visible. The first match overwrites the existing IsVisible property and
        // ends the scan. A remembered false or null here never changes what is saved.
        if (visible == true && e.ElementProperties.ContainsKey(Session.IsVisibleSerializationTag))
        {
          e.ElementProperties[Session.IsVisibleSerializationTag] = visible.Value.ToString();

          return;
        }
      }
#endif
    }

    private void OnDockingLayoutLoaded(object sender, EventArgs e)
    {
      // Every load, restoring or not, drops the remembered visibilities. The next call to
      // IsVisibleForSaving then takes each pane's state fresh from the dock pane manager.
      this.paneKeyConfiguredAsVisibility.Clear();

      // This flag is set only by SaveAndUnsubscribe and never cleared here. Layout loads before
      // the first project deactivation therefore leave pane visibility alone.
      if (!this.isRestoringLayout)
      {
        return;
      }

      this.RestorePaneConfiguration();
    }

    private void OnShutdownStarted(object sender, EventArgs e)
    {
      this.Dispose();
    }

    private void HideUnwantedPanes()
    {
      if (this.dockPaneManager == null)
      {
        return;
      }

      this.dockPaneManager.SilentHidePanes();
    }

    private void IsVisibleInNewLayout()
    {
      foreach (var paneKey in this.paneKeysToSave)
      {
        // The null check sits inside the loop, so with no pane manager nothing is captured. It
        // also keeps a missing manager from reaching IsVisibleForSaving.
        if (this.dockPaneManager == null)
        {
          return;
        }

        // Called only for its side effect of filling the remembered map; the return value is not
        // used.
        this.IsVisibleForSaving(paneKey);
      }
    }

    private bool? IsVisibleForSaving(string paneKey)
    {
      if (!this.paneKeyConfiguredAsVisibility.TryGetValue(paneKey, out var isVisible) ||
          !isVisible.HasValue)
      {
        // The pane manager is only asked when no value is remembered or the remembered value is
        // null. The answer is remembered with TryAdd, which leaves an existing null entry
        // unchanged. In that case the manager's answer is returned but not stored, and the same
        // null entry is seen again next time.
        isVisible = this.dockPaneManager.IsVisible( paneKey );

        this.paneKeyConfiguredAsVisibility.TryAdd(paneKey, isVisible);
      }

      return isVisible;
    }

    private void OnPaneStateChanged(object sender, EventArgs e)
    {
      var paneStateChangedEventArg = e as PaneStateChangedEventArgs;

      if (paneStateChangedEventArg == null)
      {
        return;
      }

      if (!this.paneKeysToSave.Contains(paneStateChangedEventArg.PaneKey))
      {
        return;
      }

      this.HandlingPaneVisibilityChange(paneStateChangedEventArg.PaneKey, paneStateChangedEventArg.IsVisible);
    }

    private void RestorePaneConfiguration()
    {
      foreach (var paneKey in this.paneKeysToSave)
      {
        if (this.dockPaneManager == null)
        {
          return;
        }

        var isVisibleForSaving = this.IsVisibleForSaving(paneKey);

        // The comparison of the nullable value with the manager's current state is lifted. A
        // remembered null is always treated as a difference and hides the pane.
        if (!(isVisibleForSaving == this.dockPaneManager.IsVisible(paneKey)))
        {
          // A null value shows as hidden. The third argument is passed as true every time this
          // method changes a pane.
          this.dockPaneManager.SetPaneVisibility(paneKey, isVisibleForSaving.HasValue && isVisibleForSaving.Value, true);
        }

        // Overwrites any earlier entry, so a null stays null and is read again from the manager on
        // the next call.
        this.paneKeyConfiguredAsVisibility.AddOrUpdate(paneKey, isVisibleForSaving);
      }
    }

    private void HandlingPaneVisibilityChange(string paneKey, bool isVisible)
    {
      if (this.paneKeyConfiguredAsVisibility.ContainsKey(paneKey))
      {
        // Only panes already remembered are updated. A change to a pane with no entry is ignored,
        // so entries are created only through IsVisibleForSaving.
        this.paneKeyConfiguredAsVisibility[paneKey] = isVisible;

        return;
      }
    }

    private void SaveAndUnsubscribe()
    {
      // The handler is removed before the visibilities are captured and the panes hidden. The
      // hiding then cannot overwrite the remembered values through OnPaneStateChanged.
      this.dockPaneManager.PaneStateChanged -= this.OnPaneStateChanged;

      // Captures current visibility for every tracked pane that has no usable entry yet, before
      // HideUnwantedPanes changes it.
      this.IsVisibleInNewLayout();

      this.HideUnwantedPanes();

      this.isRestoringLayout = true;
    }

    private void LoadAndSubscribe()
    {
      // The pending panes are given IsVisibleForSaving, which fills the remembered map as a side
      // effect. RestorePaneConfiguration then applies those values.
      this.dockPaneManager.InitPendingPanes( this.IsVisibleForSaving );

      this.RestorePaneConfiguration();

      // The handler is attached last, so the visibility changes made while restoring are not
      // recorded as user changes.
      this.dockPaneManager.PaneStateChanged += this.OnPaneStateChanged;
    }
  }
}
