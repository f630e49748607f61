/*
 * Lets a user pick a project from the active session and browse its technical points as a tree
 * grouped by abstract point. Activate loads the project list once, then either selects the project
 * of a given perspective or opens the current selection. Changing the selected project closes the
 * old perspective, opens the new one and rebuilds PointsNode, with each stage on a background
 * task. TaskSyncLock orders these tasks, and PointSyncLock guards the tree while it is rebuilt.
 * Deactivate detaches the selection handler and closes the open perspective.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Threading.Tasks;

using Caliburn.Micro;

using Alrinor.Sprout.Branding;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Dom.Project;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.Comparer;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Windows.Components.Wizards.Properties;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Cache;
using Alrinor.Sprout.Workspace.Project;
using Alrinor.Sprout.Workspace.Session;

using Telerik.Windows.Controls;

#endregion

namespace Alrinor.Sprout.Windows.Components.Wizards.ViewModels {
    using Resources = Alrinor.Sprout.Windows.Components.Wizards.Properties.Resources;
    using Alrinor.Sprout.Model;
  public class TechnicalPointSelectorViewModel : PropertyChangedBase {
    /// <summary>
    /// Created on first use and shared by every instance; the first orders the raw technical points
    /// of an abstract point, the second is the custom sort for a node's child view models.
    /// </summary>
    private static readonly Lazy<TechnicalPointByRoleComparer> PointRoleComparerField =
      new Lazy<TechnicalPointByRoleComparer>(() => new TechnicalPointByRoleComparer());
    private static readonly Lazy<TechnicalPointViewModelByRoleComparer> PointRoleVmComparerField =
      new Lazy<TechnicalPointViewModelByRoleComparer>(() => new TechnicalPointViewModelByRoleComparer());

    /// <summary>
    /// Taken from the ordinate provider at construction; Activate can replace it with a
    /// perspective's order, and it is handed to every grid view model built for the tree.
    /// </summary>
    private CoordinateOrder? coordinateOrder;
    private string header;
    private string tooltip;
    private bool isProjectSelectionAvailable = true;
    private NodeViewModel<ExtendedTechnicalPointGridViewModel> selectedPointViewModel;
    private BindableCollection<NodeViewModel<ExtendedTechnicalPointGridViewModel>> selectedPointViewModels =
      new BindableCollection<NodeViewModel<ExtendedTechnicalPointGridViewModel>>();
    private ProjectReferenceViewModel selectedProject;

    /// <summary>
    /// Starts with an empty handler so InitializePoints can raise it without a null check.
    /// </summary>
    internal event EventHandler<EventArgs> ProjectChanged = (sender, args) => { };

    private readonly IDocumentContext documentContext;
    private readonly OrdinateProvider ordinateProvider;
    private NodeViewModel<BaseViewModel> pointsNode;
    private List<ProjectReferenceViewModel> projectReferences;
    private ProjectPerspective projectPerspective;
    /// <summary>
    /// Held while PointsNode is replaced and filled, so the tree is not read half built by code
    /// that takes the same lock.
    /// </summary>
    private readonly object pointSyncLock = new object();
    /// <summary>
    /// Serializes the background tasks for activation, deactivation, project change and point
    /// loading, so a perspective is never opened and closed at the same time.
    /// </summary>
    private readonly object taskSyncLock = new object();

    public TechnicalPointSelectorViewModel(IDocumentContext documentContext) {
      if (documentContext == null) {
        throw new ArgumentNullException("documentContext");
      }

      this.documentContext = documentContext;

      // Uses the perspective's provider when there is one; otherwise builds a provider from the
      // context's current coordinate settings, or from default settings when none are current.
      this.ordinateProvider = documentContext.Perspective?.OrdinateProvider ??
        new OrdinateProvider(documentContext.Perspective, documentContext.CoordinateSystemSettings?.Current ?? new CoordinateSystemSettings());

      this.coordinateOrder = this.OrdinateProvider?.CoordinateOrder;
    }

    #region Properties

    public IDocumentContext DocumentContext {
      get {
        return this.documentContext;
      }
    }

    public string Header {
      get {
        return this.header;
      }
      set {
        // The static Equals compares the strings by value and accepts null on either side, so
        // setting the same text raises no notification.
        if (Equals(this.header, value)) {
          return;
        } 

        this.header = value;
        NotifyOfPropertyChange("Header");
      }
    }

    public string Tooltip {
      get {
        return this.tooltip;
      }
      set {
        if (Equals(this.tooltip, value)) {
          return;
        }

        this.tooltip = value;
        NotifyOfPropertyChange("Tooltip");
      }
    }

    public bool IsProjectSelectionAvailable {
      get {
        return this.isProjectSelectionAvailable;
      }
      set {
        if (Equals(this.isProjectSelectionAvailable, value)) {
          return;
        }

        this.isProjectSelectionAvailable = value;
        NotifyOfPropertyChange(() => this.IsProjectSelectionAvailable);
      }
    }

    public OrdinateProvider OrdinateProvider {
      get {
        return this.ordinateProvider;
      }
    }

    /// <summary>
    /// Setting this raises no notification; SelectedProject and InitializePoints raise it once the
    /// tree has been swapped.
    /// </summary>
    public NodeViewModel<BaseViewModel> PointsNode {
      get {
        return this.pointsNode;
      }
      protected set {
        this.pointsNode = value;
      }
    }

    public List<ProjectReferenceViewModel> ProjectReferences {
      get {
        return this.projectReferences;
      }
      private set {
        this.projectReferences = value;
      }
    }

    public NodeViewModel<ExtendedTechnicalPointGridViewModel> SelectedPointViewModel {
      get {
        return this.selectedPointViewModel;
      }
      set {
        if (Equals(value, this.selectedPointViewModel)) {
          return;
        }

        this.selectedPointViewModel = value;
        NotifyOfPropertyChange(() => this.SelectedPointViewModel);
      }
    }

    public BindableCollection<NodeViewModel<ExtendedTechnicalPointGridViewModel>> SelectedPointViewModels {
      get {
        return this.selectedPointViewModels;
      }
      set {
        if (Equals(value, this.selectedPointViewModels)) {
          return;
        }

        this.selectedPointViewModels = value;
        NotifyOfPropertyChange(() => this.SelectedPointViewModels);
      }
    }

    public ProjectReferenceViewModel SelectedProject {
      get {
        return this.selectedProject;
      }
      set {
        var newSelectedProject = value;

        // ProjectReferences must already be loaded by Activate, because the lookup below runs on
        // it.
        if (Equals(this.selectedProject, newSelectedProject)) {
          return;
        }

        // Swaps the incoming value for the list entry with the same Reference, so bindings see the
        // instance held in ProjectReferences; a value with no match is kept as given.
        this.selectedProject = this.ProjectReferences.FirstOrDefault(pr => Equals(pr.Reference, newSelectedProject?.Reference)) ??
          newSelectedProject;

        this.OnSelectedProjectChanged();

        NotifyOfPropertyChange(() => this.SelectedProject);
        // Raised at once, though the new tree is built later on a background task, which raises
        // this notification again when it finishes.
        NotifyOfPropertyChange(() => this.PointsNode);
      }
    }

    internal ProjectPerspective ProjectPerspective {
      get {
        return this.projectPerspective;
      }
      private set {
        this.projectPerspective = value;
      }
    }

    protected object PointSyncLock {
      get {
        return this.pointSyncLock;
      }
    }

    protected object TaskSyncLock {
      get {
        return this.taskSyncLock;
      }
    }

    #endregion

    #region Methods

    /// <summary>
    /// All work runs on a background task under TaskSyncLock, so the call returns at once and the
    /// busy ticket marks the work as pending.
    /// </summary>
    public virtual void Activate(ProjectPerspective perspective = null, bool overrideCoordinateOrder = false) {
      Task.Factory.StartNew(() =>
      {
        lock (this.TaskSyncLock) {
          using (var taskBusyTicket = BusyManager.Instance.GetTicket(this.GetType(), "ActivateTask")) {
            if (this.ProjectReferences == null) {
              this.InitializeProjects();
            }

            if (perspective != null) {
              var ordinateProvider = perspective.OrdinateProvider;

              // The perspective's coordinate order is used only when the caller asks for it;
              // otherwise the order from construction stays.
              if (overrideCoordinateOrder && ordinateProvider != null) {
                this.coordinateOrder = ordinateProvider.CoordinateOrder;
              }

              // When the perspective's project is not in the list, matchingProject is null and the
              // selection is cleared.
              var matchingProject = this.ProjectReferences.FirstOrDefault(p => Equals(p.Reference, perspective.Catalog.ProjectReference));

              // The setter returns early for an unchanged value, so the reload is started directly
              // to reopen the project and rebuild the points.
              if (Equals(this.selectedProject, matchingProject)) {
                this.OnSelectedProjectChanged();
              } else {
                this.SelectedProject = matchingProject;
              }
            } else {
              // Without a perspective the current selection is opened and the OnActivate hook is
              // called; the point tree is not rebuilt on this path.
              this.ProjectPerspective = OpenProject(this.selectedProject);
              this.OnActivate(this.ProjectPerspective);
            }

            // register change handler
            this.selectedPointViewModels.CollectionChanged += this.OnSelectedPointCollectionChanged;
          }
        }
      }).ContinueWithErrorLogging();
    }

    /// <summary>
    /// The handler is removed at once, while closing the perspective waits on TaskSyncLock so it
    /// runs after any pending open.
    /// </summary>
    public virtual void Deactivate() {
      this.selectedPointViewModels.CollectionChanged -= this.OnSelectedPointCollectionChanged;

      Task.Factory.StartNew(() =>
      {
        lock (this.TaskSyncLock) {
          using (var taskBusyTicket = BusyManager.Instance.GetTicket(this.GetType(), "DeactivateTask")) {
            ClosePerspective(this.ProjectPerspective);
          }
        }
      }).ContinueWithErrorLogging();
    }

    /// <summary>
    /// Returns null when no tree is loaded or it is empty. Otherwise it pairs each searched point
    /// with the visible point of the first top-level node whose PointId is the same string, in
    /// input order; unmatched points are left out. Only top-level nodes are searched, not their
    /// child nodes. Example: searching A, B and C in a tree holding A and C gives two pairs, (A,
    /// A') and (C, C').
    /// </summary>
    public IList<KeyValuePair<ITechnicalPoint, ITechnicalPoint>> GetTechnicalPoints(IList<ITechnicalPoint> searchedTechnicalPoints) {
      if (this.PointsNode == null ||
          this.PointsNode.Children.Count == 0) {
        return null;
      }

      var technicalPointMap = new List<KeyValuePair<ITechnicalPoint, ITechnicalPoint>>();

      foreach (var technicalPoint in searchedTechnicalPoints) {
        var nodeViewModel = this.PointsNode.Children.ChildrenView.FirstOrDefault(child => String.Equals(technicalPoint.PointId(),
                                                                                         ((NodeViewModel<ExtendedTechnicalPointGridViewModel>)child).Value.TechnicalPoint.PointId())) as
          NodeViewModel<ExtendedTechnicalPointGridViewModel>;

        if (nodeViewModel != null) {
          technicalPointMap.Add(new KeyValuePair<ITechnicalPoint, ITechnicalPoint>(technicalPoint,
                                                                                   nodeViewModel.Value.TechnicalPoint));
        }
      }

      return technicalPointMap;
    }

    /// <summary>
    /// The object parameters are cast to their real types here. Label, image and tooltip come from
    /// the perspective's representation provider, and Source is the project name for a project
    /// perspective with metadata, or an empty string otherwise.
    /// </summary>
    private static ExtendedTechnicalPointGridViewModel CreateExtendedTechnicalPointGridViewModel(object vmContext, object technicalPoint, CoordinateOrder? coordinateOrder, object perspective) {
      var representation = ((IPerspective)perspective).RepresentationProvider.GetRepresentation((IMetadataProvider)technicalPoint);
      var projectName = String.Empty;
      var selProject = perspective as ProjectPerspective;

      if (selProject?.ProjectMetadata != null) {
        projectName = selProject?.ProjectMetadata.Name;
      }

      return new ExtendedTechnicalPointGridViewModel((DomainItemViewModelContext)vmContext, (ITechnicalPoint)technicalPoint, representation.Label, representation.ImageKey, representation.ToolTip, ((ITechnicalPoint)technicalPoint).DateTime,
        coordinateOrder, (IPerspective)perspective) {
          Source = projectName
        };
    }

    private static NodeViewModel<ExtendedTechnicalPointGridViewModel> CreateNodeViewModel(object vmContext,
      object abstractPoint,
      object technicalPoint,
      CoordinateOrder? coordinateOrder,
      object perspective) {
      // The node is keyed by the abstract point's Id, and its children are ordered with the shared
      // view-model role comparer.
      return new NodeViewModel<ExtendedTechnicalPointGridViewModel>(((IMetadataProvider)abstractPoint).Id(),
        CreateExtendedTechnicalPointGridViewModel(vmContext, technicalPoint, coordinateOrder, perspective),
        SortKind.Custom,
        PointRoleVmComparerField.Value);
    }

    internal static NodeViewModel<ExtendedTechnicalPointGridViewModel> CreateNodeViewModel(DomainItemViewModelContext vmContext,
      IAbstractPoint abstractPoint,
      IDictionary<IAbstractPoint, ISet<TechnicalPoint>> abstractPointToTechnicalPoints,
      CoordinateOrder? coordinateOrder,
      IPerspective perspective) {
      // The points are ordered by role, so the first one after sorting is the one shown on the
      // node.
      var technicalPoints = abstractPointToTechnicalPoints[abstractPoint].OrderBy(tp => tp as ITechnicalPoint,
        PointRoleComparerField.Value).ToList();

      if (technicalPoints.Count <= 0) {
        return null;
      }

      // grab the first techpoint as the main one
      var visibleTechnicalPoint = technicalPoints.FirstOrDefault();

      if (visibleTechnicalPoint == null) {
        return null;
      }

      var nodeViewModel = CreateNodeViewModel(vmContext, abstractPoint, visibleTechnicalPoint, coordinateOrder, perspective);

      // With more than one point, every point, including the shown one, also becomes a child.
      // Example: three points give a node showing the first and three children; a single point
      // gives a leaf.
      if (technicalPoints.Count > 1) {
        nodeViewModel.Children.AddRange(technicalPoints.Select(t => new NodeViewModel<ExtendedTechnicalPointGridViewModel>(t.Id,
          CreateExtendedTechnicalPointGridViewModel(vmContext, t, coordinateOrder, perspective))));
      }

      return nodeViewModel;
    }

    /// <summary>
    /// A null perspective is ignored, so it can be called before any project has been opened.
    /// </summary>
    protected static void ClosePerspective(IPerspective perspective) {
      if (perspective == null) {
        return;
      }

      perspective.Close();
    }

    /// <summary>
    /// Sorts the most recently modified project first; InitializeProjects then sorts by name, and
    /// since OrderBy is stable, projects with the same name stay newest first.
    /// </summary>
    protected static IEnumerable<ProjectReferenceViewModel> GetProjectReferences(Session session) {
      return session.ProjectManager.GetProjects().OrderByDescending(p => p.Project.ProjectMetadata.LastModified).Select(p => new ProjectReferenceViewModel(p.Project));
    }

    protected static bool HasLocalGridPosition(ITechnicalPoint technicalPoint, IPerspective perspective) {
      return ExtendedTechnicalPoint.HasLocalGridPosition(technicalPoint, perspective);
    }

    protected static bool HasOrthometricHeight(ITechnicalPoint technicalPoint, IPerspective perspective) {
      return ExtendedTechnicalPoint.HasOrthometricHeight(technicalPoint, perspective);
    }

    /// <summary>
    /// A null project view model gives a null perspective, which later skips point loading.
    /// </summary>
    protected static ProjectPerspective OpenProject(ProjectReferenceViewModel projectReferenceViewModel) {
      var refPerspective = projectReferenceViewModel?.Reference.Open();

      if (refPerspective != null) {
        refPerspective.QueryCache.SetBatchQueryTypes(new[] {
          // This domain keeps a point's coordinates, heights and memo in its Position and Info.
          typeof(ITechnicalPoint), typeof(IPosition), typeof(IAbstractPoint), typeof(IPointInfo)
        });
      }

      return refPerspective;
    }

    /// <summary>
    /// Hook for subclasses to change or drop a point; returning null removes it, because
    /// WhereNotNull runs on the results.
    /// </summary>
    protected virtual TechnicalPoint FilterAndPrepare(TechnicalPoint technicalPoint) {
      return technicalPoint;
    }

    protected virtual void InitializePoints() {
      // Does nothing when no perspective is open or it has been disposed.
      if (this.ProjectPerspective != null && !this.ProjectPerspective.IsDisposed) {
        // The task waits on TaskSyncLock, so when it is started from OnSelectedProjectChanged it
        // runs only after that task releases the lock.
        Task.Factory.StartNew(() =>
        {
          lock (this.TaskSyncLock) {
            using (var pointBusyTicket = BusyManager.Instance.GetTicket(this.GetType(), "InitializePoints")) {
              lock (this.PointSyncLock) {
                // The view model context is created only when the first node needs it, so a
                // project without points never creates one.
                var vmContext = new FastLazy<DomainItemViewModelContext>(() => this.DocumentContext.ToViewModelContext());
                this.PointsNode = new NodeViewModel<BaseViewModel>(new BaseViewModel(Resources.TraverseWizard_NodeHeader_Points));

                var projectTechnicalPoints = this.ProjectPerspective.QueryCache.LibraryTechnicalPoints.Select(this.FilterAndPrepare).WhereNotNull();
                // Groups the kept points by abstract point with EntityIdComparer and stores each
                // group as an entity set keyed by its abstract point.
                var technicalPoints = projectTechnicalPoints.GroupBy(tp => tp.AbstractPoint, EntityIdComparer<IAbstractPoint>.Instance).
                  ToEntityDictionary(g => g.Key, g => (ISet<TechnicalPoint>)new EntitySet<TechnicalPoint>(g));

                // Top-level nodes are ordered by abstract point PointId, and abstract points that
                // yield no node are dropped.
                this.PointsNode.Children.AddRange(technicalPoints.Keys.OrderBy(ap => ap.PointId).
                  Select(a => CreateNodeViewModel(vmContext.Value, a, technicalPoints, this.coordinateOrder,
                    this.ProjectPerspective)).Where(n => n != null));

                // Raised with the perspective as sender while both locks are still held.
                this.ProjectChanged(this.ProjectPerspective, EventArgs.Empty);
              }
            }
          }

          // Raised after the locks are released, so UI handlers reading PointsNode do not wait on
          // them.
          this.NotifyOfPropertyChange(() => this.PointsNode);
        }).ContinueWithErrorLogging();
      }
    }

    protected void InitializeProjects() {
      // Runs synchronously on the calling thread, which is Activate's background task.
      using (var projectsBusyTicket = BusyManager.Instance.GetTicket(this.GetType(), "InitializeProjects")) {
        this.ProjectReferences = GetProjectReferences(SessionManager.Instance.ActiveSession).ToList().OrderBy(r => r.ProjectName).ToList();
        this.NotifyOfPropertyChange(() => this.ProjectReferences);
      }
    }

    /// <summary>
    /// Empty hook; it is called only from Activate when no perspective is passed.
    /// </summary>
    protected virtual void OnActivate(IPerspective perspective) {
    }

    /// <summary>
    /// Turns item changes in the collection into a property change, so bindings on
    /// SelectedPointViewModels refresh when points are added or removed.
    /// </summary>
    protected void OnSelectedPointCollectionChanged(object sender, NotifyCollectionChangedEventArgs e) {
      this.NotifyOfPropertyChange(() => this.SelectedPointViewModels);
    }

    protected void OnSelectedProjectChanged() {
      Task.Factory.StartNew(() =>
        {
          lock (this.TaskSyncLock) {
            using (var pointBusyTicket = BusyManager.Instance.GetTicket(this.GetType(), "ProjectChanged")) {
              // The old perspective is closed before the new one is opened, and ProjectPerspective
              // is replaced before InitializePoints checks it.
              ClosePerspective(this.ProjectPerspective);

              this.ProjectPerspective = OpenProject(this.selectedProject);

              this.InitializePoints();
            }
          }
        }
      ).ContinueWithErrorLogging();
    }
    #endregion
  }
}
