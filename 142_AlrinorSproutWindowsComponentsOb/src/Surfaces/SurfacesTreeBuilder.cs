/*
 * Builds the object inspector's surface tree. Each library surface in the context's query cache
 * becomes a node under a container node supplied by the caller, and each surface node gets
 * category children for point data, scan points, breaklines, exclusion areas, contours and
 * boundaries. The base class calls OnCreateTrees and OnClear, and both take the same lock, so a
 * clear cannot interleave with a rebuild of the shared container. A cancelled build throws between
 * surfaces and leaves the surfaces added so far in place.
 */
namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Surfaces
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;


    using Geometry.Contracts;

    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Extended.Features;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Windows.ViewModels;
    using Alrinor.Sprout.Workspace;

    using ObjectInspector.Features;
    using ObjectInspector.ViewModels;

    using Properties;

    using ViewModels;

    /// <summary>
    /// <see cref="TreeBuilderBase"/> for <see cref="ObjectInspectorViewModel"/>.
    /// </summary>
    internal sealed class SurfacesTreeBuilder : TreeBuilderBase
    {
        #region Fields
        /// <summary>
        /// Container whose Children hold one node per library surface. It is supplied by the caller
        /// and is changed here only while surfacesRootSync is held.
        /// </summary>
        private readonly CategoryContainerNodeViewModel allSurfacesNode;

        /// <summary>
        /// Guards every change to allSurfacesNode.Children, so clearing and rebuilding are
        /// serialized.
        /// </summary>
        private readonly object surfacesRootSync = new object();
        #endregion

        #region Constructors
        public SurfacesTreeBuilder(CategoryContainerNodeViewModel allSurfacesNode)
        {
            this.allSurfacesNode = allSurfacesNode;
        }
        #endregion

        #region Protected Methods
        /// <summary>
        /// Passes true as the second argument to Clear, whereas CreateTree passes false when it
        /// clears before a rebuild.
        /// </summary>
        protected override void OnClear()
        {
            lock (this.surfacesRootSync)
            {
                this.allSurfacesNode.Children.Clear(true, true);
            }
        }

        protected override void OnCreateTrees(
            DomainItemViewModelContext vmContext, 
            CancellationToken cancellationToken)
        {
            // Checked before taking the lock, so a request that is already cancelled does not wait
            // for a running clear or build.
            cancellationToken.ThrowIfCancellationRequested();

            lock (this.surfacesRootSync)
            {
                this.CreateTree(vmContext, cancellationToken);
            }

            // Reports cancellation that arrives during the last surface, after the final check
            // inside the loop.
            cancellationToken.ThrowIfCancellationRequested();
        }
        #endregion

        #region Methods
        /// <summary>
        /// Both parameters are typed object but are cast directly to DomainItemViewModelContext and
        /// Surface, so arguments of another type throw InvalidCastException. Each category child's
        /// id is the surface id plus a fixed suffix, so ids stay distinct across surfaces and
        /// categories; for surface id 42 they are "42_S_Id", "42_SP_Id", "42_B_Id", "42_E_Id",
        /// "42_C_Id" and "42_GC_Id".
        /// </summary>
        private static NodeViewModel<SurfaceGridViewModel> CreateSurfaceNode(object context, object surface)
        {
            var surfaceContext = (DomainItemViewModelContext)context;
            var surfaceFeature = (Surface)surface;

            var surfaceGridViewModel = new SurfaceGridViewModel(surfaceContext, surfaceFeature);
            var surfaceNode = new NodeViewModel<SurfaceGridViewModel>(surfaceGridViewModel, Categories.Surface);

            // ReSharper disable once PossibleNullReferenceException
            var surfaceID = ((Entity)surface).Id;

            // If the 'Points' node doesn't have an id the LogicalRootKey will then be identical for all
            // points that are attributed to a feature. This could affect the 3D viewer as the feature
            // would then be searched just by using the l{featureid} instead of using the id of the point.
            var scanPointsNode = new NodeViewModel<SurfacesCategoryItemViewModel>(
                surfaceID + "_S_Id",
                new SurfacesCategoryItemViewModel(
                    Resources.Inspector_SurfaceTab_PointData,
                    string.Empty,
                    string.Empty,
                    DateTime.MinValue,
                    0),
                Categories.Point);

            // The point cache fills scanPointsNode's children from the surface feature. The count
            // on the next line reads Children.Count, so it has to come after this call.
            surfaceContext.PointCache().AddIndexedPointsFromFeature(scanPointsNode, surfaceFeature);

            scanPointsNode.Value.CustomCount = scanPointsNode.Children.Count;

            surfaceNode.Children.Add(scanPointsNode);

            // This node gets no children; its count comes from NumberOfScanPoints rather than from
            // child nodes, and no category is passed.
            var scanPoints = new NodeViewModel<SurfacesCategoryItemViewModel>(
                surfaceID + "_SP_Id",
                new SurfacesCategoryItemViewModel(
                    Resources.Inspector_SurfaceTab_ScanPoints,
                    string.Empty,
                    string.Empty,
                    DateTime.MinValue,
                    surfaceFeature.NumberOfScanPoints()));

            surfaceNode.Children.Add(scanPoints);

            var breaklines = new List<NodeViewModel<LineGridViewModel>>();
            // A null Breaklines list leaves the breaklines node empty with a count of 0.
            // Breaklines whose feature is not a Line are dropped and are not counted.
            if (surfaceFeature.Breaklines != null)
            {
                breaklines.AddRange(
                    surfaceFeature.Breaklines.Select(breakline => breakline.Feature)
                     .OfType<Line>()
                     .Select(line => new NodeViewModel<LineGridViewModel>(new LineGridViewModel(surfaceContext, line))));
            }

            var breaklinesNode = new NodeViewModel<SurfacesCategoryItemViewModel>(
                surfaceID + "_B_Id",
                new SurfacesCategoryItemViewModel(
                    Resources.Inspector_SurfaceTab_Breaklines,
                    string.Empty,
                    string.Empty,
                    DateTime.MinValue,
                    breaklines.Count),
                Categories.Line);

            breaklinesNode.Children.AddRange(breaklines);

            surfaceNode.Children.Add(breaklinesNode);

            var exclusionAreas = new List<NodeViewModel<FeatureGridViewModel>>();

            // Both queries select Outer boundaries: the first keeps Area features and the second
            // keeps Line features, so areas come before lines among the children. For example, two
            // outer areas and one outer line give a count of 3.
            if (surfaceFeature.Boundaries != null && surfaceFeature.Boundaries.Count > 0)
            {
                exclusionAreas.AddRange(
                    surfaceFeature.Boundaries.Where(b => b.BoundaryKind == BoundaryKind.Outer)
                     .Select(area => area.Feature)
                     .OfType<Area>()
                     .Select(
                        area => new NodeViewModel<FeatureGridViewModel>(
                            new AreaGridViewModel(
                                surfaceContext,
                                area,
                                area.Representation(),
                                string.Empty,
                                area.DateTime))));
                exclusionAreas.AddRange(
                    surfaceFeature.Boundaries.Where(b => b.BoundaryKind == BoundaryKind.Outer)
                     .Select(line => line.Feature)
                     .OfType<Line>()
                     .Select(
                        line => new NodeViewModel<FeatureGridViewModel>(
                            new LineGridViewModel(surfaceContext, line, line.Representation(), string.Empty, line.DateTime))));
            }

            var exclusionAreasNode = new NodeViewModel<SurfacesCategoryItemViewModel>(
                surfaceID + "_E_Id",
                new SurfacesCategoryItemViewModel(
                    Resources.Inspector_SurfaceTab_ExclusionAreas,
                    string.Empty,
                    string.Empty,
                    DateTime.MinValue,
                    exclusionAreas.Count),
                Categories.Feature);

            exclusionAreasNode.Children.AddRange(exclusionAreas);

            surfaceNode.Children.Add(exclusionAreasNode);

            var gridCutBoundaries = new List<NodeViewModel<FeatureGridViewModel>>();
            if (surfaceFeature.Boundaries != null)
            {
                // Boundaries of every kind except Outer go to the boundaries category. Only
                // features that are a FeatureEntity are shown, and each keeps its boundary kind.
                foreach (var boundary in surfaceFeature.Boundaries.Where(b => b.BoundaryKind != BoundaryKind.Outer))
                {
                    if (boundary.Feature is FeatureEntity featureEntity)
                    {
                        gridCutBoundaries.Add(
                            new NodeViewModel<FeatureGridViewModel>(
                                new CustomBoundaryItemViewModel(surfaceContext, featureEntity, boundary.BoundaryKind)));
                    }
                }
            }

            var customContours = new List<NodeViewModel<CustomContourItemViewModel>>();
            // Only the first entry of Contours is shown, so this category holds at most one item
            // however many contours exist.
            if (surfaceFeature.Contours != null && surfaceFeature.HasContours())
            {
                var contour = surfaceFeature.Contours[0] as Contour;
                customContours.Add(
                    new NodeViewModel<CustomContourItemViewModel>(
                        new CustomContourItemViewModel(surfaceContext, contour, surfaceFeature)));
            }

            var customContoursNode = new NodeViewModel<SurfacesCategoryItemViewModel>(
                surfaceID + "_C_Id",
                new SurfacesCategoryItemViewModel(
                    Resources.Inspector_SurfaceTab_Contours,
                    string.Empty,
                    string.Empty,
                    DateTime.MinValue,
                    customContours.Count),
                Categories.Contour);

            customContoursNode.Children.AddRange(customContours);

            surfaceNode.Children.Add(customContoursNode);

            // The boundaries list was filled earlier but is attached last. The final child order
            // is point data, scan points, breaklines, exclusion areas, contours, boundaries.
            var customBoundryNode = new NodeViewModel<SurfacesCategoryItemViewModel>(
                surfaceID + "_GC_Id",
                new SurfacesCategoryItemViewModel(
                    Resources.Inspector_SurfaceTab_Boundaries,
                    string.Empty,
                    string.Empty,
                    DateTime.MinValue,
                    gridCutBoundaries.Count),
                Categories.CustomBoundary);

            customBoundryNode.Children.AddRange(gridCutBoundaries);

            surfaceNode.Children.Add(customBoundryNode);

            return surfaceNode;
        }

        private void CreateTree(DomainItemViewModelContext context, CancellationToken cancellationToken)
        {
            // Create the node for each surface and add it to the result
            this.allSurfacesNode.Children.Clear(true, false);
            // Surfaces are added one by one, and cancellation is checked after each add, so a
            // surface already added stays in the container when the loop throws.
            using (var enumerator = context.QueryCache.LibrarySurfaces.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    var librarySurface = enumerator.Current;
                    this.allSurfacesNode.Children.Add(CreateSurfaceNode(context, librarySurface));
                    cancellationToken.ThrowIfCancellationRequested();
                }
            }
        }
        #endregion
    }
}
