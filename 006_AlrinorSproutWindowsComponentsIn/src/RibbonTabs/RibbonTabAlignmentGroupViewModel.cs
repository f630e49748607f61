/*
 * Keeps a ribbon group in step with the active project: it holds that project's document context,
 * mirrors the alignments in the current selection, and builds two menus, one for editing
 * alignments and roads and one for reports. Project activation binds the context, subscribes to
 * selection changes and builds the reports menu. Model change messages rebuild whichever menu
 * depends on the changed entity types. Deactivation unsubscribes, drops the context and empties
 * both menus. Menu rebuilds are queued to the UI thread at idle priority and do nothing unless the
 * project is ready and its perspective is not disposed.
 */
namespace Alrinor.Sprout.Windows.Components.Infrastructure.RibbonTabs
{
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using System.Windows.Threading;
  using Caliburn.Micro;
  using Alrinor.Sprout.Branding;
  using Alrinor.Sprout.ComponentModel;
  using Alrinor.Sprout.Core.Modularity;
  using Alrinor.Sprout.Dom;
  using Alrinor.Sprout.Dom.Cache;
  using Alrinor.Sprout.Dom.Features;
  using Alrinor.Sprout.Dom.Infrastructure;
  using Alrinor.Sprout.Dom.Infrastructure.Road;
  using Alrinor.Sprout.Dom.Stakeout.Applications;
  using Alrinor.Sprout.Interactivity;
  using Alrinor.Sprout.Licensing;
  using Alrinor.Sprout.Model;
  using Alrinor.Sprout.Model.Cache;
  using Alrinor.Sprout.Utility.Comparer;
  using Alrinor.Sprout.Windows.Components.ContextMenu;
  using Alrinor.Sprout.Windows.Components.Contracts;
  using Alrinor.Sprout.Windows.Components.Infrastructure.Properties;
  using Alrinor.Sprout.Windows.ViewModels;
  using Alrinor.Sprout.Workspace;
  using Alrinor.Sprout.Workspace.Project;

  public sealed class RibbonTabAlignmentGroupViewModel : RibbonGroupViewModel,
    IHandle<ProjectPostActivatedEventArgs>, IHandle<ProjectDeactivatingEventArgs>,
    IHandle<ModelChangedEventArgs>
  {
    /// <summary>
    /// Resolved from the service provider on first use and then shared by every instance of this
    /// view model.
    /// </summary>
    private static readonly Lazy<IDocumentContextManager> DocumentContextManager = new(() => ServiceProvider.Current.GetExport<IDocumentContextManager>().Value);
    /// <summary>
    /// Both menu collections are created on first access; CanEditInfrastructure tests
    /// IsValueCreated first, so checking it never creates the edit collection.
    /// </summary>
    private readonly Lazy<BindableCollection<NodeViewModel<ContextMenuItemViewModel>>> editInfrastructureMenuItems = new(() => []);
    private readonly Lazy<BindableCollection<NodeViewModel<ContextMenuItemViewModel>>> reportMenuItems = new(() => []);

    private IDocumentContext documentContext;
    private readonly BindableCollection<IFeature> selectedAlignments = [];

    public bool CanCreateReport => this.IsDocumentContextReady && this.HasLicense;

    /// <summary>
    /// True only when the edit menu holds at least one top-level node, the project is ready and a
    /// license is held; it becomes false after deactivation clears the menu.
    /// </summary>
    public bool CanEditInfrastructure => editInfrastructureMenuItems.IsValueCreated && editInfrastructureMenuItems.Value.Count > 0 &&
                                         Alrinor.Sprout.Interactivity.ProjectCommandEnforcer.IsProjectReady() && this.HasLicense;

    public IDocumentContext DocumentContext
    {
      get => this.documentContext;
      private set
      {
        this.documentContext = value;
      }
    }

    public BindableCollection<NodeViewModel<ContextMenuItemViewModel>> EditInfrastructureMenuItems => this.editInfrastructureMenuItems.Value;

    public BindableCollection<NodeViewModel<ContextMenuItemViewModel>> ReportMenuItems => this.reportMenuItems.Value;

    public BindableCollection<IFeature> SelectedAlignments => this.selectedAlignments;

    /// <summary>
    /// If the context or its Perspective is null, the null-conditional yields null and "== false"
    /// is false, so a missing perspective counts as not ready, the same as a disposed one.
    /// </summary>
    private bool IsDocumentContextReady => Alrinor.Sprout.Interactivity.ProjectCommandEnforcer.IsProjectReady() &&
                                           this.DocumentContext?.Perspective?.IsDisposed == false;

    public override bool IsLicenseAvailable()
    {
      return LicenseManager.Instance.TryCheckOut(Product.Features.Infrastructure);
    }

    void IHandle<ModelChangedEventArgs>.Handle(ModelChangedEventArgs message)
    {
      if (!ProjectPerspective.HasActiveProject)
      {
        return;
      }

      // A reload rebuilds both menus; otherwise Alignment or Road changes rebuild only the edit
      // menu, and StakeoutApplication changes rebuild only the reports menu.
      if (message.Reload || (message is PersistenceCatalogEventArgs args && (args.AnyChangesOfType<Alignment>() || args.AnyChangesOfType<Road>())))
      {
        this.UpdateEditInfrastructureMenuItems();
      }

      if (message.Reload || (message is PersistenceCatalogEventArgs persistenceCatalogMessage &&
                             persistenceCatalogMessage.AnyChangesOfType<StakeoutApplication>()))
      {
        this.UpdateReportsMenuItems();
      }
    }

    void IHandle<ProjectDeactivatingEventArgs>.Handle(ProjectDeactivatingEventArgs message)
    {
      // A deactivation with no bound context, such as one before any activation, has nothing to
      // undo.
      if (this.DocumentContext is null)
      {
        return;
      }

      if (this.DocumentContext.SelectionManager is not null)
      {
        // Unsubscribing before the context is dropped stops the old selection manager from calling
        // into this view model after its project is gone.
        this.DocumentContext.SelectionManager.SelectionChanged -= this.OnSelectionChanged;
      }

      this.DocumentContext = null;

      this.NotifyOfPropertyChange(nameof(this.DocumentContext));
      this.NotifyOfPropertyChange(nameof(this.CanCreateReport));
      // Emptying the edit menu also makes CanEditInfrastructure false through its Count check.
      this.ReportMenuItems.Clear();
      this.EditInfrastructureMenuItems.Clear();
      this.Refresh();
    }

    void IHandle<ProjectPostActivatedEventArgs>.Handle(ProjectPostActivatedEventArgs message)
    {
      // Only the reports menu is built here; the edit menu stays as it is until a
      // ModelChangedEventArgs with a reload or alignment/road changes arrives.
      this.DocumentContext = DocumentContextManager.Value.GetProjectDocumentContext(message.Project);

      this.NotifyOfPropertyChange(nameof(this.DocumentContext));

      if (this.DocumentContext.SelectionManager is not null)
      {
        this.DocumentContext.SelectionManager.SelectionChanged += this.OnSelectionChanged;
      }

      this.UpdateReportsMenuItems();
    }

    private void OnSelectionChanged(object sender, SelectionChangedEventArgs args)
    {
      // A selection with no alignment, for example only a road, empties the list instead of
      // keeping the previous alignments.
      if (!args.SelectedEntities.OfType<IAlignment>().Any())
      {
        this.SelectedAlignments.Clear();
        this.NotifyOfPropertyChange(nameof(this.SelectedAlignments));

        return;
      }

      // Non-alignment entities are filtered out, so selecting two alignments and a road leaves
      // exactly the two alignments.
      using (var selection = new BindableCollectionAppender<IFeature>(this.SelectedAlignments))
      {
        selection.Clear();
        selection.AddRange(args.SelectedEntities.OfType<IAlignment>());
      }

      this.NotifyOfPropertyChange(nameof(this.SelectedAlignments));
    }

    private void UpdateEditInfrastructureMenuItems()
    {
      // The readiness check runs inside the queued action, at execution time, because the project
      // may be deactivated between queuing and running.
      Execute.BeginOnUIThread(() =>
      {
        if (!this.IsDocumentContextReady)
        {
          return;
        }

        using (var appender = new BindableCollectionAppender<NodeViewModel<ContextMenuItemViewModel>>(this.editInfrastructureMenuItems.Value))
        {
          appender.Clear();

          ICollectionCacheRule<Alignment> alignmentsCache = this.DocumentContext.QueryCache.Alignments;

          // An empty category gets no node; with neither alignments nor roads the menu stays empty
          // and CanEditInfrastructure is false.
          if (alignmentsCache.Count > 0)
          {
            var alignmentsNode = new NodeViewModel<ContextMenuItemViewModel>(
              new ContextMenuItemViewModel(Resources.ContextMenu_Alignments, nameof(Resources.ContextMenu_Alignments),
                nameof(Resources.ContextMenu_Alignments)));

            // Each alignment item is labelled with its FeatureId, the same key used for ordering;
            // roads below use Name for both.
            foreach (Alignment alignment in alignmentsCache.OrderBy(a => a.FeatureId, NaturalStringComparer.DefaultInstance))
            {
              alignmentsNode.Children.Add(EntityContextMenuFactory.NewEditAlignmentMenuItem(this.DocumentContext,
                alignment.FeatureId, nameof(Resources.ContextMenu_Alignments), alignment));
            }

            appender.Add(alignmentsNode);
          }

          ICollectionCacheRule<Road> roadsCache = this.DocumentContext.QueryCache.Roads;

          if (roadsCache.Count > 0)
          {
            var roadsNode = new NodeViewModel<ContextMenuItemViewModel>(
              new ContextMenuItemViewModel(Resources.ContextMenu_Roads, nameof(Resources.ContextMenu_Roads),
                nameof(Resources.ContextMenu_Roads)));

            foreach (Road road in roadsCache.OrderBy(r => r.Name, NaturalStringComparer.DefaultInstance))
            {
              roadsNode.Children.Add(EntityContextMenuFactory.NewEditRoadMenuItem(this.DocumentContext, road.Name,
                nameof(Resources.ContextMenu_Roads), road));
            }

            appender.Add(roadsNode);
          }
        }

        // Notifications are raised after the appender is disposed, so bindings see the finished
        // menu.
        this.NotifyOfPropertyChange(nameof(this.CanEditInfrastructure));
        this.NotifyOfPropertyChange(nameof(this.EditInfrastructureMenuItems));
      }, DispatcherPriority.ApplicationIdle);
    }

    private void UpdateReportsMenuItems()
    {
      // Perform this on UI thread
      Execute.BeginOnUIThread(() =>
      {
        if (!this.IsDocumentContextReady)
        {
          return;
        }

        using (var appender = new BindableCollectionAppender<NodeViewModel<ContextMenuItemViewModel>>(this.reportMenuItems.Value))
        {
          appender.Clear();
          // Whenever it is rebuilt, the reports menu holds exactly these two items, whatever the
          // model contains.
          appender.Add(EntityContextMenuFactory.NewRoadSurveyPointsReportMenuItem(this.DocumentContext, null));
          appender.Add(EntityContextMenuFactory.NewStakedRoadPointsReportMenuItem(this.DocumentContext, null));
        }

        // CanCreateReport is raised again because readiness may have changed since activation.
        this.NotifyOfPropertyChange(nameof(this.CanCreateReport));
        this.NotifyOfPropertyChange(nameof(this.ReportMenuItems));
      }, DispatcherPriority.ApplicationIdle);
    }
  }
}
