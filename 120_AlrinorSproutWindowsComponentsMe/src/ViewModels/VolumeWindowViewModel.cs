/*
 * Hosts four volume-calculation method view models in a dockable pane, with one active at a time,
 * and tracks the document context of the current project. The constructor needs an active session,
 * registers with the project manager's event aggregator and builds the method list. Project
 * activation and deactivation messages set or clear the document context. Activate reads that
 * context to seed the active method's reference surface from the current selection, and then shows
 * the pane.
 */
#region Using Directives

using System;
using System.Linq;

using Caliburn.Micro;

using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Data;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility.Events;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Meshing.Properties;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;
using Alrinor.Sprout.Workspace.Session;

#endregion

namespace Alrinor.Sprout.Windows.Components.Meshing.ViewModels
{
    using MeshingResources = Alrinor.Sprout.Windows.Components.Meshing.Properties.Resources;
    using Alrinor.Sprout.Dom.Features;
  /// <summary>
  /// This defines an object for containing and managing VolumeMethodViewModel.
  /// </summary>
  public sealed class VolumeWindowViewModel : Conductor<VolumeMethodViewModelBase>.Collection.OneActive,
    IWeakEventListener<ProjectDeactivatedEventArgs>, IWeakEventListener<ProjectPostActivatedEventArgs>, IDockableProvider
  {
    #region Constants

    /// <summary>
    /// Resolved once in the constructor from the service provider and never reassigned.
    /// </summary>
    private readonly IDocumentContextManager documentContextManager;

    #endregion

    #region Fields

    /// <summary>
    /// Null until a project is post-activated and reset to null on deactivation, so Activate must
    /// check it before using it.
    /// </summary>
    private IDocumentContext documentContext;

    #endregion

    #region Constructors

    /// <summary>
    /// Creates a new VolumeWindowViewModel.
    /// </summary>
    public VolumeWindowViewModel()
    {
      var session = SessionManager.Instance.ActiveSession;

      // Construction fails here because the subscription below needs the session's project
      // manager.
      if (session == null)
      {
        throw new ActiveSessionRequiredException();
      }

      session.ProjectManager.EventAggregator.Subscribe(this);

      this.documentContextManager = ServiceProvider.Current.GetExport<IDocumentContextManager>().Value;

      this.EventAggregator = Alrinor.Sprout.Core.Modularity.ServiceProvider.Current.GetExport<IEventAggregator>().Value;

      // The order of these adds sets the order of the conductor's items.
      this.Items.Add(new StockpileVolumeViewModel(this));
      this.Items.Add(new SurfaceToSurfaceVolumeViewModel(this));
      this.Items.Add(new SurfaceToPointVolumeViewModel(this));
      this.Items.Add(new SurfaceToHeightVolumeViewModel(this));
    }

    #endregion

    #region Properties

    /// <summary>
    /// Gets the document context manager.
    /// </summary>
    public IDocumentContextManager DocumentContextManager
    {
      get { return this.documentContextManager; }
    }

    /// <summary>
    /// Gets the event aggregator.
    /// </summary>
    /// <value>The event aggregator.</value>
    public IEventAggregator EventAggregator { get; private set; }

    /// <summary>
    /// Gets the initial position of the volume window.
    /// </summary>
    public DockPosition InitialPosition
    {
      get { return DockPosition.Right; }
    }

    internal IDocumentContext DocumentContext
    {
      get { return this.documentContext; }
    }

    #endregion

    #region Methods

    /// <summary>
    /// Activates the specified method view model.
    /// </summary>
    /// <param name="methodViewModel">The method view model.</param>
    public void Activate(VolumeMethodViewModelBase methodViewModel)
    {
      // Switching to a different method clears the old one's results first. Activating the method
      // that is already active keeps its results, but it is still reset below.
      if (this.ActiveItem != null)
      {
        if (this.ActiveItem != methodViewModel)
        {
          this.ActiveItem.ClearResults();
          this.ActiveItem = methodViewModel;
        }
      }
      else
      {
        this.ActiveItem = methodViewModel;
      }

      // Without a context or query cache the surface lookup is skipped and the active method keeps
      // its current reference surface.
      var selectionManager = (this.documentContext != null) ? this.documentContext.SelectionManager : null;

      if ((selectionManager != null) && (this.documentContext.QueryCache != null))
      {
        // Picks the first selected object whose root type is ISurface or derives from it. If the
        // selection holds a point and then a surface, the surface is chosen.
        var reference = this.documentContext.SelectionManager.SelectedObjectReferences.FirstOrDefault(
          selected => typeof(ISurface).IsAssignableFrom(selected.RootType));

        if (reference != null)
        {
          this.ActiveItem.ReferenceSurface = this.documentContext.QueryCache.Surfaces.Find(reference.RootId);
        }
      }

      // Runs on every call, including re-activation of the same method.
      this.ActiveItem.Reset();

      EnsureVisible();
    }

    private static void EnsureVisible()
    {
      // The pane is identified by its localized window title.
      DockPaneManagerProvider.Instance.SetPaneVisibility(MeshingResources.VolumeWindowTitle, true, true);
    }

    void IWeakEventListener<ProjectDeactivatedEventArgs>.Listen(object sender, ProjectDeactivatedEventArgs message)
    {
      this.documentContext = null;

      // Hiding the pane is queued onto the UI thread rather than done inline.
      Execute.BeginOnUIThread(() => DockPaneManagerProvider.Instance.SetPaneVisibility(MeshingResources.VolumeWindowTitle, false, true));
    }

    void IWeakEventListener<ProjectPostActivatedEventArgs>.Listen(object sender, ProjectPostActivatedEventArgs message)
    {
      // Fetches the context for the project that has just been activated, for later use by
      // Activate.
      this.documentContext = this.DocumentContextManager.GetProjectDocumentContext(message.Project);
    }

    #endregion
  }
}
