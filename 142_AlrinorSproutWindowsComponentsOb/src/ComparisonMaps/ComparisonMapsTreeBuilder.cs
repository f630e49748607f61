using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extensions;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Scanning;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Windows.Components.ObjectInspector.Features;
using Alrinor.Sprout.Windows.Components.ObjectInspector.Properties;
using Alrinor.Sprout.Windows.Components.ObjectInspector.Scanning;
using Alrinor.Sprout.Windows.Components.ObjectInspector.Surfaces;
using Alrinor.Sprout.Windows.Components.ObjectInspector.ViewModels;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Windows.ViewModels;
using SurfaceGridViewModel = Alrinor.Sprout.Windows.Components.ObjectInspector.Surfaces.SurfaceGridViewModel;

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.ComparisonMaps
{
  /// <summary>
  /// Tree builder that constructs the tree of comparison maps including their references.
  /// The tree of transformations shows the available surfaces, scans and scan groups.
  /// </summary>
  /// <seealso cref="Alrinor.Sprout.Windows.Components.ObjectInspector.TreeBuilderBase" />
  internal sealed class ComparisonMapsTreeBuilder : TreeBuilderBase
  {
    #region Private fields

    private readonly CategoryContainerNodeViewModel allComparisonMapsNode;
    private readonly object comparisonMapsRootSync = new object();
    #endregion

    #region Constructors and destructor

    /// <summary>
    /// Initializes a new instance of the <see cref="ComparisonMapsTreeBuilder" /> class.
    /// </summary>
    /// <param name="allComparisonMapsNode">The all comparison maps node.</param>
    public ComparisonMapsTreeBuilder(CategoryContainerNodeViewModel allComparisonMapsNode)
    {
      this.allComparisonMapsNode = allComparisonMapsNode;
    }

    #endregion

    #region Methods

    /// <summary>
    /// Whether there were changes in the persistence catalog that changes the tree visualized by this tree builder.
    /// </summary>
    /// <param name="model">The <see cref="Alrinor.Sprout.Interactivity.ModelChangedEventArgs" /> instance containing the event data.</param>
    /// <returns>true, if tree needs to be rebuild.</returns>
    internal override bool HasChanges(Interactivity.ModelChangedEventArgs model)
    {
      // ModifiedSettings may be null when a change touches no settings, so it is checked before
      // the lookup.
      if (model.ModifiedSettings != null && model.ModifiedSettings.TryGetValue(nameof(Dom.Persistence.Settings.ProjectSettings), out List<DomainObjectDifference> differences))
      {
        // A change to the naming rule alters every map's displayed name, so it forces a full
        // rebuild even when the base class sees nothing relevant.
#if OTHER_DOMAIN_VERSION // ProjectSettings.ComparisonMapNamingRule is in no part (075's ProjectSettings has no naming rule)
        if (differences.Any(d => d.NewInstance is Dom.Persistence.Settings.ProjectSettings && d.ModifiedProperty.Property.Name == nameof(Dom.Persistence.Settings.ProjectSettings.ComparisonMapNamingRule)))
        {
          return true;
        }
#endif
      }

      // All other changes are left to the base class's decision.
      return base.HasChanges(model);
    }

    /// <summary>
    /// Method that is called when the tree should be cleared.
    /// </summary>
    protected override void OnClear()
    {
      // This takes the same lock as tree creation, so clearing cannot interleave with a rebuild
      // running on another thread.
      lock (comparisonMapsRootSync)
      {
        // The boolean flags of Clear are defined by the children collection. Creation calls Clear
        // with a different second flag, so the two clears are not interchangeable.
        this.allComparisonMapsNode.Children.Clear(true, true);
      }
    }

    /// <summary>
    /// Called when the tree should be created.
    /// </summary>
    /// <param name="vmContext">The model context to be used to create tree nodes.</param>
    /// <param name="cancellationToken">Cancellation token that indicates that operation is cancelled.</param>
    protected override void OnCreateTrees(DomainItemViewModelContext vmContext, CancellationToken cancellationToken)
    {
      // This check happens before the lock, so a cancelled request does not wait on another
      // builder's lock.
      cancellationToken.ThrowIfCancellationRequested();

      lock (comparisonMapsRootSync)
      {
        this.CreateTree(vmContext, cancellationToken);
      }

      // A second check happens after the tree is built, so cancellation that arrives during or
      // after the last map still surfaces to the caller as an exception.
      cancellationToken.ThrowIfCancellationRequested();
    }

    /// <summary>
    /// Creates a new <see cref="NodeViewModel{T}"/> for <see cref="Area"/> items.
    /// </summary>
    /// <param name="id">The node's identifier.</param>
    /// <param name="comparisonMapReferenceCategoryViewModel">The category's viewmodel.</param>
    /// <param name="areas">The areas.</param>
    /// <param name="context">The <see cref="DomainItemViewModelContext"/>.</param>
    /// <returns>The <see cref="NodeViewModel{T}"/>.</returns>
    private static NodeViewModel<ComparisonMapReferenceCategoryItemViewModel> CreateAreasCategoryNodeVieModel(object id, object comparisonMapReferenceCategoryViewModel, IEnumerable<Area> areas, object context)
    {
      // The parameters are typed object and cast here. A caller passing the wrong type fails at
      // runtime with InvalidCastException, not at compile time.
      NodeViewModel<ComparisonMapReferenceCategoryItemViewModel> node = new NodeViewModel<ComparisonMapReferenceCategoryItemViewModel>(
        $"{id}{nameof(Area)}",
        (ComparisonMapReferenceCategoryItemViewModel)comparisonMapReferenceCategoryViewModel,
        NodeImageResources.Area);
      var typedContext = (DomainItemViewModelContext)context;

      // Each child node uses the area's own id, so ids are unique only if the referenced areas are
      // distinct.
      node.Children.AddRange(areas.Select(a => new NodeViewModel<AreaGridViewModel>(a.Id, new AreaGridViewModel(typedContext, a))));
      return node;
    }

    /// <summary>
    /// Creates the node for the comparison map (including both references).
    /// </summary>
    /// <param name="context">The <see cref="DomainItemViewModelContext"/>.</param>
    /// <param name="comparisonMap">The comparison map.</param>
    /// <returns>New NodeViewModel.</returns>
    private static NodeViewModel<ComparisonMapGridViewModel> CreateComparisonMapNode(object context, object comparisonMap)
    {
      // The node gets no explicit id, so the id used below for the two child nodes comes from
      // whatever NodeViewModel derives from the grid viewmodel.
      var node = new NodeViewModel<ComparisonMapGridViewModel>(new ComparisonMapGridViewModel((DomainItemViewModelContext)context, (ComparisonMap)comparisonMap), NodeImageResources.TransformationGroup);

      // The reference side is added first and the measured side second, so the children always
      // appear in that order.
      node.Children.Add(
        CreateComparisonMapReferenceNode(
          context,
          node.Id + nameof(IComparisonMap.References),
          Resources.Inspector_ComparisonMapTab_Reference,
          ((ComparisonMap)comparisonMap).References,
          comparisonMap));

      node.Children.Add(
        CreateComparisonMapReferenceNode(
          context,
          node.Id + nameof(IComparisonMap.Targets),
          Resources.Inspector_ComparisonMapTab_Measured,
          ((ComparisonMap)comparisonMap).Targets,
          comparisonMap));

      return node;
    }

    /// <summary>
    /// Creates the comparison map reference node, i.e. a tree node containing the category and its items (surfaces/scans/scangroups).
    /// </summary>
    /// <param name="context">The <see cref="DomainItemViewModelContext"/>.</param>
    /// <param name="id">The identifier of the new node.</param>
    /// <param name="name">The name of the node's viewmodel.</param>
    /// <param name="comparisonMapReferences">The comparison map references.</param>
    /// <param name="comparisonMap">The comparison map.</param>
    /// <returns>The node model with children.</returns>
    private static NodeViewModel<ComparisonMapReferenceCategoryItemViewModel> CreateComparisonMapReferenceNode(object context, object id, object name, IReadOnlyCollection<IComparisonMapReference> comparisonMapReferences, object comparisonMap)
    {
      var typedContext = (DomainItemViewModelContext)context;

      // The count is taken from all references before resolution, so it can exceed the number of
      // child nodes shown.
      var comparisonMapReferenceCategoryViewModel = new ComparisonMapReferenceCategoryItemViewModel((string)name, comparisonMapReferences.Count);
      var node = new NodeViewModel<ComparisonMapReferenceCategoryItemViewModel>((string)id, comparisonMapReferenceCategoryViewModel);
      // Only the first reference's ReferenceKind picks the branch below, so every reference of one
      // map side is treated as that kind. A reference of another kind resolves to null through
      // GetItem and is dropped by WhereNotNull.
      var firstReference = comparisonMapReferences.FirstOrDefault();
      // An empty side still yields a category node, with a count of zero and no children, so each
      // map always shows both a reference and a measured node.
      if (firstReference is null)
      {
        return node;
      }

      switch (firstReference.ReferenceKind)
      {
        case ComparisonMapReferenceKind.Surface:
          {
            var surfaces = comparisonMapReferences.Select(r => r?.GetItem<Surface>(typedContext.QueryCache)).WhereNotNull().ToList();

            // When no reference resolves to an item, the method falls through to the bare category
            // node, which still carries the full reference count. For example, three references
            // with none found in the query cache show a count of three and no children.
            if (surfaces.Any())
            {
              // The returned node replaces the bare node built above, but it reuses the same
              // category viewmodel, so the displayed name and count stay the same. Its id gets the
              // item type name appended, for example "<id>Surface".
              return CreateSurfaceCategoryNodeVieModel(id, comparisonMapReferenceCategoryViewModel, surfaces, typedContext);
            }

            break;
          }

        case ComparisonMapReferenceKind.Scan:
          {
            var scans = comparisonMapReferences.Select(r => r?.GetItem<Scan>(typedContext.QueryCache)).WhereNotNull().ToList();

            if (scans.Any())
            {
              return CreateScanCategoryNodeVieModel(id, comparisonMapReferenceCategoryViewModel, scans, typedContext);
            }

            break;
          }

        case ComparisonMapReferenceKind.ScanGroup:
          {
            var scanGroups = comparisonMapReferences.Select(r => r?.GetItem<ScanGroup>(typedContext.QueryCache)).WhereNotNull().ToList();

            if (scanGroups.Any())
            {
              return CreateScanGroupCategoryNodeVieModel(id, comparisonMapReferenceCategoryViewModel, scanGroups, typedContext);
            }

            break;
          }

        case ComparisonMapReferenceKind.TechnicalPoint:
          {
            var technicalPoints = comparisonMapReferences.Select(r => r?.GetItem<TechnicalPoint>((typedContext.QueryCache))).WhereNotNull().ToList();

            if (technicalPoints.Any())
            {
              // Only technical points also need the map itself, because their viewmodels are taken
              // from the point cache per point and map rather than created fresh.
              return CreateTechnicalPointsCategoryNodeVieModel(id, comparisonMapReferenceCategoryViewModel, technicalPoints, comparisonMap, typedContext);
            }

            break;
          }

        case ComparisonMapReferenceKind.Area:
          {
            var areas = comparisonMapReferences.Select(r => r?.GetItem<Area>(typedContext.QueryCache)).WhereNotNull().ToList();

            if (areas.Any())
            {
              return CreateAreasCategoryNodeVieModel(id, comparisonMapReferenceCategoryViewModel, areas, typedContext);
            }

            break;
          }

        case ComparisonMapReferenceKind.Line:
          {
            var lines = comparisonMapReferences.Select(r => r?.GetItem<Line>(typedContext.QueryCache)).WhereNotNull().ToList();

            if (lines.Any())
            {
              return CreateLinesCategoryNodeVieModel(id, comparisonMapReferenceCategoryViewModel, lines, typedContext);
            }

            break;
          }

        // Transformation group references are not resolved through the query cache. Each one
        // becomes a grid item that is given the map and its position, and the items are added
        // straight under the bare category node.
        case ComparisonMapReferenceKind.TransformationGroup:
          // ElementAt on an IReadOnlyCollection may walk the sequence for every index, which makes
          // this loop quadratic in the worst case. The index i is passed on as the reference's
          // position within this side.
          for (int i = 0; i < comparisonMapReferences.Count; i++)
          {
            node.Children.Add(new NodeViewModel<ComparisonMapReferenceGridItemViewModel>(
            new ComparisonMapReferenceGridItemViewModel(typedContext, (IComparisonMap)comparisonMap, comparisonMapReferences.ElementAt(i), i)));
          }

          break;
      }

      return node;
    }

    /// <summary>
    /// Creates a new <see cref="NodeViewModel{T}"/> for <see cref="Line"/> items.
    /// </summary>
    /// <param name="id">The node's identifier.</param>
    /// <param name="comparisonMapReferenceCategoryViewModel">The category's viewmodel.</param>
    /// <param name="lines">The lines.</param>
    /// <param name="context">The <see cref="DomainItemViewModelContext"/>.</param>
    /// <returns>The <see cref="NodeViewModel{T}"/>.</returns>
    private static NodeViewModel<ComparisonMapReferenceCategoryItemViewModel> CreateLinesCategoryNodeVieModel(object id, object comparisonMapReferenceCategoryViewModel, IEnumerable<Line> lines, object context)
    {
      NodeViewModel<ComparisonMapReferenceCategoryItemViewModel> node = new NodeViewModel<ComparisonMapReferenceCategoryItemViewModel>(
        $"{id}{nameof(Line)}",
        (ComparisonMapReferenceCategoryItemViewModel)comparisonMapReferenceCategoryViewModel,
        NodeImageResources.Line);
      var typedContext = (DomainItemViewModelContext)context;

      node.Children.AddRange(lines.Select(l => new NodeViewModel<LineGridViewModel>(l.Id, new LineGridViewModel(typedContext, l))));
      return node;
    }

    /// <summary>
    /// Creates a new <see cref="NodeViewModel{T}"/> for <see cref="Scan"/> items.
    /// </summary>
    /// <param name="id">The node's identifier.</param>
    /// <param name="comparisonMapReferenceCategoryViewModel">The category's viewmodel.</param>
    /// <param name="scans">The list of <see cref="Scan"/> items.</param>
    /// <param name="context">The <see cref="DomainItemViewModelContext"/>.</param>
    /// <returns>The <see cref="NodeViewModel{T}"/>.</returns>
    private static NodeViewModel<ComparisonMapReferenceCategoryItemViewModel> CreateScanCategoryNodeVieModel(object id, object comparisonMapReferenceCategoryViewModel, IEnumerable<Scan> scans, object context)
    {
      NodeViewModel<ComparisonMapReferenceCategoryItemViewModel> node = new NodeViewModel<ComparisonMapReferenceCategoryItemViewModel>(
        $"{id}{nameof(Scan)}",
        (ComparisonMapReferenceCategoryItemViewModel)comparisonMapReferenceCategoryViewModel,
        NodeImageResources.Scan);
      var typedContext = (DomainItemViewModelContext)context;

      node.Children.AddRange(scans.Select(s => new NodeViewModel<ScanGridViewModel>(s.Id, new ScanGridViewModel(typedContext, s))));
      return node;
    }

    /// <summary>
    /// Creates a new <see cref="NodeViewModel{T}"/> for <see cref="ScanGroup"/> items.
    /// </summary>
    /// <param name="id">The node's identifier.</param>
    /// <param name="comparisonMapReferenceCategoryViewModel">The category's viewmodel.</param>
    /// <param name="scanGroups">The list of <see cref="ScanGroup"/> items.</param>
    /// <param name="context">The <see cref="DomainItemViewModelContext"/>.</param>
    /// <returns>The <see cref="NodeViewModel{T}"/>.</returns>
    private static NodeViewModel<ComparisonMapReferenceCategoryItemViewModel> CreateScanGroupCategoryNodeVieModel(object id, object comparisonMapReferenceCategoryViewModel, IEnumerable<ScanGroup> scanGroups, object context)
    {
      NodeViewModel<ComparisonMapReferenceCategoryItemViewModel> node = new NodeViewModel<ComparisonMapReferenceCategoryItemViewModel>(
        $"{id}{nameof(ScanGroup)}",
        (ComparisonMapReferenceCategoryItemViewModel)comparisonMapReferenceCategoryViewModel,
        NodeImageResources.ScanInGroup);
      var typedContext = (DomainItemViewModelContext)context;

      node.Children.AddRange(scanGroups.Select(sg => new NodeViewModel<ScanGroupGridViewModel>(sg.Id, new ScanGroupGridViewModel(typedContext, sg))));
      return node;
    }

    /// <summary>
    /// Creates a new <see cref="NodeViewModel{T}"/> for <see cref="Surface"/> items.
    /// </summary>
    /// <param name="id">The node's identifier.</param>
    /// <param name="comparisonMapReferenceCategoryViewModel">The category's viewmodel.</param>
    /// <param name="surfaces">The list of <see cref="Surface"/> items.</param>
    /// <param name="context">The <see cref="DomainItemViewModelContext"/>.</param>
    /// <returns>The <see cref="NodeViewModel{T}"/>.</returns>
    private static NodeViewModel<ComparisonMapReferenceCategoryItemViewModel> CreateSurfaceCategoryNodeVieModel(object id, object comparisonMapReferenceCategoryViewModel, IEnumerable<Surface> surfaces, object context)
    {
      NodeViewModel<ComparisonMapReferenceCategoryItemViewModel> node = new NodeViewModel<ComparisonMapReferenceCategoryItemViewModel>(
        $"{id}{nameof(Surface)}",
        (ComparisonMapReferenceCategoryItemViewModel)comparisonMapReferenceCategoryViewModel,
        NodeImageResources.Surface);
      var typedContext = (DomainItemViewModelContext)context;

      node.Children.AddRange(surfaces.Select(s => new NodeViewModel<SurfaceGridViewModel>(s.Id, new SurfaceGridViewModel(typedContext, s))));
      return node;
    }

    /// <summary>
    /// Creates a new <see cref="NodeViewModel{T}"/> for <see cref="TechnicalPoint"/> items.
    /// </summary>
    /// <param name="id">The node's identifier.</param>
    /// <param name="comparisonMapReferenceCategoryViewModel">The category's viewmodel.</param>
    /// <param name="technicalPoints">The list of <see cref="TechnicalPoint"/> items.</param>
    /// <param name="comparisonMap">The comparison map.</param>
    /// <param name="context">The <see cref="DomainItemViewModelContext"/>.</param>
    /// <returns>The <see cref="NodeViewModel{T}"/>.</returns>
    private static NodeViewModel<ComparisonMapReferenceCategoryItemViewModel> CreateTechnicalPointsCategoryNodeVieModel(object id, object comparisonMapReferenceCategoryViewModel, IEnumerable<TechnicalPoint> technicalPoints, object comparisonMap, object context)
    {
      NodeViewModel<ComparisonMapReferenceCategoryItemViewModel> node = new NodeViewModel<ComparisonMapReferenceCategoryItemViewModel>(
        $"{id}{nameof(TechnicalPoint)}",
        (ComparisonMapReferenceCategoryItemViewModel)comparisonMapReferenceCategoryViewModel,
        NodeImageResources.TechnicalPoints);
      var typedContext = (DomainItemViewModelContext)context;

      // GetOrCreate can return an existing viewmodel from the context's point cache, so the same
      // point under the same map may share a viewmodel across rebuilds.
      node.Children.AddRange(technicalPoints.Select(s => new NodeViewModel<ComparisonMapTargetPointGridViewModel>(s.Id, typedContext.PointCache().GetOrCreateComparisonMapTargetPointViewModel(s, (IComparisonMap)comparisonMap))));
      return node;
    }

    /// <summary>
    /// Create the tree.
    /// </summary>
    /// <param name="context">The collection view model.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    private void CreateTree(DomainItemViewModelContext context, CancellationToken cancellationToken)
    {
      // Existing children are removed before the maps are added again, which keeps repeated
      // rebuilds from duplicating nodes. This runs inside the lock taken by OnCreateTrees.
      this.allComparisonMapsNode.Children.Clear(true, false);

      // The foreach casts each element to ComparisonMap, so any other IComparisonMap
      // implementation in the cache throws InvalidCastException here.
      foreach (ComparisonMap comparisonMap in context.QueryCache.ComparisonMaps)
      {
        this.allComparisonMapsNode.Children.Add(CreateComparisonMapNode(context, comparisonMap));

        // Cancellation is checked after each map. A cancelled build therefore leaves the maps
        // added so far in place until the next clear or rebuild.
        cancellationToken.ThrowIfCancellationRequested();
      }
    }

    #endregion
  }
}
