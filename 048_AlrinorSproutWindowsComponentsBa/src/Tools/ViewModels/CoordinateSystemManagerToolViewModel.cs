/*
 * Backs a backstage tool that lists the transformation sets of the session's "Globals" perspective
 * and lets the user delete, export or import them, or copy the selection into the active project.
 * The constructor captures the active session and event aggregator, and OnInitialize resolves the
 * global perspective and document context. OnActivate subscribes to catalog and project events
 * and, deferred to the UI thread, installs a lazily built list of node view models. Catalog change
 * messages either rebuild that list or patch it in place. Project activating and deactivated
 * events track the project perspective used by AssignToProject, and OnDeactivate removes the
 * subscriptions again.
 */
using Caliburn.Micro;
using JetBrains.Annotations;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Utility.Events;
using Alrinor.Sprout.Web;
using Alrinor.Sprout.Windows.Components.Backstage.Properties;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Tools.CoordinateSystemManager;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Windows.UserControls.TaskDialog;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Cache;
using Alrinor.Sprout.Workspace.Project;
using Alrinor.Sprout.Workspace.Session;
using NLog;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.Linq;
using System.Windows;
using Application = System.Windows.Application;
using System.Windows.Input;

namespace Alrinor.Sprout.Windows.Components.Backstage.Tools.ViewModels
{
  /// <summary>
  /// The catalog handler and both project listeners are implemented explicitly, so they are reached
  /// only through the interfaces the two aggregators subscribe this instance under.
  /// </summary>
  public sealed class CoordinateSystemManagerToolViewModel : ToolsItem, IHandle<GlobalCatalogChangedEventArgs>, IHandle, IWeakEventListener<ProjectActivatingEventArgs>, Alrinor.Sprout.Utility.Events.IWeakEventListener, IWeakEventListener<ProjectDeactivatedEventArgs>
  {
    [NotNull]
    private readonly Session _activeSession;
    [NotNull]
    private readonly IEventAggregator _eventAggregator;
    /// <summary>
    /// Not readonly because activation and full reloads each swap in a new Lazy; the list itself is
    /// built only when Value is first read, either through CoordinateSystems or by the incremental
    /// update branch.
    /// </summary>
    [NotNull]
    private Lazy<BindableCollection<NodeViewModel<TransformationSetGridViewModel>>> _coordinateSystems;
    /// <summary>
    /// Filled on the first read of DeleteCommand and reused after that.
    /// </summary>
    private ICommand _deleteCommand;
    /// <summary>
    /// Single focused item bound from the view; CanDelete, CanExport and part of CanAssignToProject
    /// depend only on this item.
    /// </summary>
    [CanBeNull]
    private NodeViewModel<TransformationSetGridViewModel> _selectedCoordinateSystem;
    [CanBeNull]
    private IDocumentContext _documentContext;
    /// <summary>
    /// Multi-selection that Delete, Export and AssignToProject act on; its CollectionChanged is
    /// hooked only while the tool is active.
    /// </summary>
    [NotNull]
    private readonly BindableCollection<NodeViewModel<TransformationSetGridViewModel>> _selectedCoordinateSystems = new BindableCollection<NodeViewModel<TransformationSetGridViewModel>>();
    /// <summary>
    /// Shared by every instance and resolved from the service provider on first use, which is in
    /// OnInitialize.
    /// </summary>
    [CanBeNull]
    private static readonly Lazy<IDocumentContextManager> DocumentContextManager = new Lazy<IDocumentContextManager>((Func<IDocumentContextManager>) (() => ServiceProvider.Current.GetExport<IDocumentContextManager>().Value));
    [CanBeNull]
    private GlobalPerspective _globalPerspective;
    /// <summary>
    /// Null while no project is active, which keeps CanAssignToProject false and makes
    /// AssignToProject log an error instead of copying.
    /// </summary>
    [CanBeNull]
    private ProjectPerspective _projectPerspective;
    private static readonly Logger Logger = NLog.LogManager.GetCurrentClassLogger();

    public CoordinateSystemManagerToolViewModel()
    {
      // Construction fails with ActiveSessionRequiredException when there is no active session, so
      // every later member can rely on _activeSession.
      this._activeSession = SessionManager.Instance.ActiveSession;
      if (this._activeSession == null)
        throw new ActiveSessionRequiredException();
      this.DisplayImageKey = "Images/Backstage_Tools_CoordinateSystems.png";
      this.DisplayName = ((object) Resources.CoordinateSytemManager_Title).ToString();
      this._eventAggregator = ServiceProvider.Current.GetExport<IEventAggregator>().Value;
    }

    [UsedImplicitly]
    public bool CanAssignToProject
    {
      get
      {
        // Two checks must both pass: the focused item must be copyable into the project, and at
        // least one item in the multi-selection must be copyable. With an empty multi-selection
        // the result is false even when the focused item alone could be copied.
        return this._selectedCoordinateSystem != null && this._projectPerspective != null && CoordinateSystemDataManager.CanCopy((ITransformationSet) this._selectedCoordinateSystem.Value.TransformationSet, (IPerspective) this._projectPerspective) && this.SelectedCoordinateSystems.Any<NodeViewModel<TransformationSetGridViewModel>>(new Func<NodeViewModel<TransformationSetGridViewModel>, bool>(this.CanCopy));
      }
    }

    [UsedImplicitly]
    public bool CanCancel => true;

    [UsedImplicitly]
    public bool CanDelete => this._selectedCoordinateSystem != null;

    [UsedImplicitly]
    public bool CanExport => this._selectedCoordinateSystem != null;

    [UsedImplicitly]
    public bool CanImport => true;

    /// <summary>
    /// Creating new coordinate systems is always disabled here.
    /// </summary>
    [UsedImplicitly]
    public bool CanNew => false;

    /// <summary>
    /// Reading this forces the current Lazy, so the first read after a reset runs
    /// CreateTransformationSetGridViewModels.
    /// </summary>
    [UsedImplicitly]
    public IEnumerable<NodeViewModel<TransformationSetGridViewModel>> CoordinateSystems => (IEnumerable<NodeViewModel<TransformationSetGridViewModel>>) this._coordinateSystems.Value;

    public ICommand DeleteCommand
    {
      get
      {
        // The execute delegate passes true, so the command path always shows the confirmation
        // dialog; CanExecute re-reads CanDelete on each query.
        return (ICommand) this._deleteCommand ?? (ICommand) (this._deleteCommand = (ICommand) new DelegateCommand((Action<object>) (obj => this.Delete(true)), (Func<object, bool>) (obj => this.CanDelete)));
      }
    }

    [CanBeNull]
    public IDocumentContext DocumentContext
    {
      get => this._documentContext;
      private set
      {
        if (this._documentContext == value)
          return;
        this._documentContext = value;
      }
    }

    [CanBeNull]
    public NodeViewModel<TransformationSetGridViewModel> SelectedCoordinateSystem
    {
      get => this._selectedCoordinateSystem;
      set
      {
        if (this._selectedCoordinateSystem == value)
          return;
        this._selectedCoordinateSystem = value;
        // The three Can* flags read _selectedCoordinateSystem, so they are re-raised here for
        // bound buttons to re-query them.
        this.NotifyOfPropertyChange(nameof (SelectedCoordinateSystem));
        this.NotifyOfPropertyChange(nameof (CanExport));
        this.NotifyOfPropertyChange(nameof (CanDelete));
        this.NotifyOfPropertyChange(nameof (CanAssignToProject));
      }
    }

    [NotNull]
    public BindableCollection<NodeViewModel<TransformationSetGridViewModel>> SelectedCoordinateSystems
    {
      get => this._selectedCoordinateSystems;
    }

    [CanBeNull]
    private GlobalPerspective GlobalPerspective
    {
      get => this._globalPerspective;
      set
      {
        if (this._globalPerspective == value)
          return;
        this._globalPerspective = value;
      }
    }

    [CanBeNull]
    private ProjectPerspective ProjectPerspective
    {
      get => this._projectPerspective;
      set
      {
        if (this._projectPerspective == value)
          return;
        this._projectPerspective = value;
      }
    }

    [UsedImplicitly]
    public void AssignToProject()
    {
      if (this.GlobalPerspective == null)
      {
        CoordinateSystemManagerToolViewModel.Logger.Error((IFormatProvider) CultureInfo.InvariantCulture, "AssignToProject: Global perspective is not available.");
      }
      else
      {
        if (this.ProjectPerspective == null)
        {
          CoordinateSystemManagerToolViewModel.Logger.Error((IFormatProvider) CultureInfo.InvariantCulture, "AssignToProject: Project perspective is not available.");
        }
        else
        {
          // Every selected item is passed to the copy, not only those for which CanCopy is true.
          // The callback raises a CoordinateSystems change notification when the copy invokes it
          // with the operation.
          CoordinateSystemDataManager.CopyCoordinateSystems((IList<ITransformationSet>) this.SelectedCoordinateSystems.Select<NodeViewModel<TransformationSetGridViewModel>, ITransformationSet>((Func<NodeViewModel<TransformationSetGridViewModel>, ITransformationSet>) (cs => cs.Value.TransformationSet)).ToList<ITransformationSet>(), (IPerspective) this.GlobalPerspective, (IPerspective) this.ProjectPerspective, (Action<IOperation>) (o => this.NotifyOfPropertyChange(nameof (CoordinateSystems))));
        }
      }
    }

    [UsedImplicitly]
    public void Delete()
    {
      this.Delete(true);
    }

    public void Delete(bool askForSure)
    {
      if (askForSure)
      {
        // With confirmation on, an empty selection returns before any dialog is shown or any
        // delete operation is created.
        if (this.SelectedCoordinateSystems == null || this.SelectedCoordinateSystems.Count == 0)
          return;
        string messageBoxText;
        // The text depends on the count: one selected item shows its name, while, for example,
        // three selected items show the number 3.
        if (this.SelectedCoordinateSystems.Count == 1)
          messageBoxText = string.Format((IFormatProvider) CultureInfo.CurrentCulture, Resources.CoordinateSystemManagerToolViewModel_Delete_Are_you_sure_you_want_to_delete_the_coordinate_system, new object[1]
          {
            (object) this.SelectedCoordinateSystems.Single<NodeViewModel<TransformationSetGridViewModel>>().Value.Name
          });
        else
          messageBoxText = string.Format((IFormatProvider) CultureInfo.CurrentCulture, Resources.CoordinateSystemManagerToolViewModel_Delete_Are_you_sure_you_want_to_delete__0__coordinate_systems, new object[1]
          {
            (object) this.SelectedCoordinateSystems.Count
          });
        // Any result other than OK cancels the delete and leaves the catalog untouched.
        if (TaskDialog.ShowWarning((Window) Application.Current.MainWindow, messageBoxText, Resources.This_action_cannot_be_undone + Environment.NewLine + Environment.NewLine + Resources.Press_OK_to_continue, (string) null, (string) null) != TaskDialogResult.Ok)
          return;
      }
      // The busy ticket is disposed at the end of the using block, so the busy state covers
      // building and running the delete operation.
      using (BusyManager.Instance.GetTicket(typeof (CoordinateSystemManagerToolViewModel), "CoordinateSystemManagerToolViewModel_Delete_Deleting_Items"))
      {
        List<TransformationSet> list = this.SelectedCoordinateSystems.Select<NodeViewModel<TransformationSetGridViewModel>, TransformationSet>((Func<NodeViewModel<TransformationSetGridViewModel>, TransformationSet>) (nvm => nvm.Value.TransformationSet)).ToList<TransformationSet>();
        // The displayed list is not edited here; entries leave it when Handle processes a catalog
        // change message that lists removed TransformationSets.
        Operation operation = Operation.Factory.NewDeleteOperation((IEnumerable<IEntity>) list);
        operation.SuppressFeedback = true;
        // Feedback is suppressed before the operation runs through the global catalog's history.
        this.GlobalPerspective.Catalog.History.Do((IOperation) operation);
      }
    }

    [UsedImplicitly]
    public void Export()
    {
      // The guard checks only the focused item, but the export below covers the whole
      // multi-selection.
      if (this._selectedCoordinateSystem == null)
        return;
      try
      {
        CoordinateSystemDataManager instance = CoordinateSystemDataManager.Instance;
        // This projection is deferred and is enumerated only inside Export.
        IEnumerable<TransformationSet> transformationSets = this.SelectedCoordinateSystems.Select<NodeViewModel<TransformationSetGridViewModel>, TransformationSet>((Func<NodeViewModel<TransformationSetGridViewModel>, TransformationSet>) (transformationSetViewModel => transformationSetViewModel.Value.TransformationSet));
        instance.Export(transformationSets, (IPersistenceCatalog) this.GlobalPerspective.Catalog);
      }
      catch (Exception ex)
      {
        // Export failures are logged and swallowed, so the tool stays usable after a failed
        // export.
        CoordinateSystemManagerToolViewModel.Logger.Error((IFormatProvider) CultureInfo.InvariantCulture, Resources.CoordinateSytemManager_Export_FailedError, ex);
      }
    }

    [UsedImplicitly]
    public void Import()
    {
      CoordinateSystemManager.ImportCoordinateSystems((IPerspective) this.GlobalPerspective);
    }

    void IHandle<GlobalCatalogChangedEventArgs>.Handle(GlobalCatalogChangedEventArgs message)
    {
      // Messages for any other catalog are ignored; "Globals" is the same key OnInitialize uses to
      // look up the global perspective.
      if (message.GlobalCatalogId != "Globals")
        return;
      bool flag = message.AnyChangesOfType<TransformationSet>();
      // A full reload always rebuilds the list. Without a reload, TransformationSet changes are
      // patched into the existing list by the incremental branch below.
      if (message.Reload)
        Execute.LazyOnUIThread((Action) (() =>
        {
          // The selection is cleared first because the node view models it holds are being
          // discarded with the old list.
          this.SelectedCoordinateSystems.Clear();
          using (BusyManager.Instance.GetTicket(typeof (CoordinateSystemManagerToolViewModel), "CoordinateSystemManagerToolViewModel_Reload_Loading_Items"))
          {
            // A fresh Lazy replaces the old list outright, and the notification makes the view
            // read CoordinateSystems again, which builds the new list from the query cache.
            this._coordinateSystems = new Lazy<BindableCollection<NodeViewModel<TransformationSetGridViewModel>>>(new Func<BindableCollection<NodeViewModel<TransformationSetGridViewModel>>>(this.CreateTransformationSetGridViewModels));
            this.NotifyOfPropertyChange(nameof (CoordinateSystems));
          }
        }));
      else if (flag)
        Execute.LazyOnUIThread((Action) (() =>
        {
          // As in the reload branch, the selection is cleared because entries may be removed or
          // replaced below.
          this.SelectedCoordinateSystems.Clear();
          using (BusyManager.Instance.GetTicket(typeof (CoordinateSystemManagerToolViewModel), "CoordinateSystemManagerToolViewModel_Update_Updating_Items"))
          {
            // Removals are applied first, then additions, then modifications, each matched by
            // entity Id.
            foreach (TransformationSet removedTransformationSet in message.RemovedEntitiesOfType<TransformationSet>())
            {
              TransformationSet transformationSet = removedTransformationSet;
              // Every node whose Id matches the removed set is dropped; an Id not in the list
              // removes nothing.
              this._coordinateSystems.Value.RemoveWhere<NodeViewModel<TransformationSetGridViewModel>>((Func<NodeViewModel<TransformationSetGridViewModel>, bool>) (vm => ((Identifyable) vm).IsIdentical(transformationSet.Id)));
            }
            foreach (TransformationSet newTransformationSet in message.NewEntitiesOfType<TransformationSet>())
            {
              // The node is built from the query cache's instance rather than the message's, and
              // Single expects exactly one cached set with that Id, throwing on none or several.
              TransformationSet transformationSet = this.GlobalPerspective.QueryCache.TransformationSets.Single<TransformationSet>((Func<TransformationSet, bool>) (t => Alrinor.Sprout.Model.MetadataProviderExtensions.IsIdentical((IEntity) t, newTransformationSet.Id)));
              this._coordinateSystems.Value.Add(CoordinateSystemManagerToolViewModel.CreateNodeViewModel((object) transformationSet));
            }
            foreach (TransformationSet modifiedTransformationSet in message.ModifiedEntitiesOfType<TransformationSet>())
            {
              // A modified set that has no node in the list is skipped, and so is a node whose
              // value view model is not a TransformationSetGridViewModel.
              NodeViewModel<TransformationSetGridViewModel> nodeViewModel = this._coordinateSystems.Value.FirstOrDefault<NodeViewModel<TransformationSetGridViewModel>>((Func<NodeViewModel<TransformationSetGridViewModel>, bool>) (vm => ((Identifyable) vm).IsIdentical(modifiedTransformationSet.Id)));
              TransformationSetGridViewModel gridViewModel = nodeViewModel?.ValueViewModel as TransformationSetGridViewModel;
              if (gridViewModel != null)
                gridViewModel.UpdateTransformationSet(modifiedTransformationSet, modifiedTransformationSet.Representation((IPerspective) this.GlobalPerspective));
            }
            // Raised once after all three passes, so the view refreshes a single time per message.
            this.NotifyOfPropertyChange(nameof (CoordinateSystems));
          }
        }));
    }

    void IWeakEventListener<ProjectActivatingEventArgs>.Listen(object sender, ProjectActivatingEventArgs message)
    {
      // Tracking the activating project keeps CanAssignToProject and AssignToProject pointed at
      // the project about to become active.
      this.ProjectPerspective = message.Project;
    }

    void IWeakEventListener<ProjectDeactivatedEventArgs>.Listen(object sender, ProjectDeactivatedEventArgs message)
    {
      this.ProjectPerspective = (ProjectPerspective) null;
    }

    protected override void OnActivate()
    {
      base.OnActivate();
      this.SelectedCoordinateSystems.CollectionChanged += new NotifyCollectionChangedEventHandler(this.OnSelectedCoordinateSystemCollectionChanged);
      // Two aggregators are used: the project manager's delivers the weak project events, and the
      // shared one delivers GlobalCatalogChangedEventArgs to the IHandle implementation.
      this._activeSession.ProjectManager.EventAggregator.Subscribe((Alrinor.Sprout.Utility.Events.IWeakEventListener) this);
      this._eventAggregator.Subscribe((object) this);
      // Seeds the project perspective on activation, because project events raised while the tool
      // was inactive were not received.
      this.ProjectPerspective = this._activeSession.ProjectManager.ActiveProject;
      // The list build is deferred onto the UI thread and wrapped in a busy ticket; the collection
      // itself is still built only when the view reads CoordinateSystems.
      Execute.DeferOnUIThread((Action) (() =>
      {
        using (BusyManager.Instance.GetTicket(typeof (CoordinateSystemManagerToolViewModel), "CoordinateSystemManagerToolViewModel_OnActivate_Loading_Items"))
        {
          this._coordinateSystems = new Lazy<BindableCollection<NodeViewModel<TransformationSetGridViewModel>>>(new Func<BindableCollection<NodeViewModel<TransformationSetGridViewModel>>>(this.CreateTransformationSetGridViewModels));
          this.NotifyOfPropertyChange(nameof (CoordinateSystems));
        }
      }));
    }

    protected override void OnDeactivate(bool close)
    {
      base.OnDeactivate(close);
      // Unsubscribing from a disposed session's project manager is skipped; the shared aggregator
      // below is always unsubscribed.
      if (!this._activeSession.IsDisposed)
        this._activeSession.ProjectManager.EventAggregator.Unsubscribe((Alrinor.Sprout.Utility.Events.IWeakEventListener) this);
      this._eventAggregator.Unsubscribe((object) this);
      // Mirrors the subscription in OnActivate so that repeated activations do not stack handlers.
      this.SelectedCoordinateSystems.CollectionChanged -= new NotifyCollectionChangedEventHandler(this.OnSelectedCoordinateSystemCollectionChanged);
    }

    protected override void OnInitialize()
    {
      base.OnInitialize();
      this.DocumentContext = DocumentContextManager.Value.GetGlobalCoordinateSystemManagerDocumentContext();
      // Runs before OnActivate, so the global perspective is in place when the first list build
      // reads its query cache.
      this.GlobalPerspective = (GlobalPerspective) this._activeSession["Globals"];
    }

    [NotNull]
    private static NodeViewModel<TransformationSetGridViewModel> CreateNodeViewModel(
      object transformationSet)
    {
      // Every node wraps a grid view model built with the empty item context around the given set.
      return new NodeViewModel<TransformationSetGridViewModel>(new TransformationSetGridViewModel(DomainItemViewModelContext.Empty, (ITransformationSet) transformationSet));
    }

    [NotNull]
    private BindableCollection<NodeViewModel<TransformationSetGridViewModel>> CreateTransformationSetGridViewModels()
    {
      BindableCollection<NodeViewModel<TransformationSetGridViewModel>> viewModels = new BindableCollection<NodeViewModel<TransformationSetGridViewModel>>();
      // Items are added through the appender inside the using block, and the collection is
      // returned only after the appender is disposed.
      using (BindableCollectionAppender<NodeViewModel<TransformationSetGridViewModel>> collectionAppender = new BindableCollectionAppender<NodeViewModel<TransformationSetGridViewModel>>(viewModels))
      {
        collectionAppender.Clear();
        // One node is created per TransformationSet in the global query cache, in the cache's
        // enumeration order.
        foreach (TransformationSet transformationSet in this.GlobalPerspective.QueryCache.TransformationSets)
          collectionAppender.Add(CoordinateSystemManagerToolViewModel.CreateNodeViewModel((object) transformationSet));
      }
      return viewModels;
    }

    private bool CanCopy(NodeViewModel<TransformationSetGridViewModel> t)
    {
      // ProjectPerspective is passed as is; CanAssignToProject checks it for null before this
      // method is reached through Any.
      return CoordinateSystemDataManager.CanCopy((ITransformationSet) t.Value.TransformationSet, (IPerspective) this.ProjectPerspective);
    }

    private void OnSelectedCoordinateSystemCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
      // Raises the same four notifications as the SelectedCoordinateSystem setter, because
      // CanAssignToProject reads the multi-selection and has to be re-queried whenever it changes.
      this.NotifyOfPropertyChange(nameof (SelectedCoordinateSystem));
      this.NotifyOfPropertyChange(nameof (CanExport));
      this.NotifyOfPropertyChange(nameof (CanDelete));
      this.NotifyOfPropertyChange(nameof (CanAssignToProject));
    }
  }
}
