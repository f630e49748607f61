using System;
using System.Collections.Generic;
using System.Threading;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Properties;
using Alrinor.Sprout.Windows.Components.ObjectInspector.CoordinateSystems;
using Alrinor.Sprout.Windows.Components.ObjectInspector.CutFillMaps;
using Alrinor.Sprout.Windows.Components.ObjectInspector.Surfaces;
using Alrinor.Sprout.Windows.Components.ObjectInspector.ViewModels;
using Resources = Alrinor.Sprout.Windows.Components.ObjectInspector.Properties.Resources;

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Features
{
    /// <summary>
    /// This class is responsible to build all I2D feature nodes.
    /// </summary>
    internal sealed class FeatureTreeBuilder : TreeBuilderBase
    {
        #region Constants

        /// <summary>
        /// Identifier for the coordinate system root object.
        /// </summary>
        internal const String CoordinateSystemRootId = "{786ECDD5-D1C9-41C6-AA59-B14A5D288A8A}";

        #endregion Constants

        #region Fields

        /// <summary>
        /// Holds the top-level roots in display order: points, staked points, time series, lines
        /// and areas, surfaces, cut &amp; fill maps, comparison maps, point clouds, coordinate
        /// systems.
        /// </summary>
        private readonly List<RootContainerViewModel> roots;
        /// <summary>
        /// One builder per filled subtree. The lines and areas root gets two builders, and the
        /// point cloud root one builder that fills two category nodes. So this list has nine
        /// entries while roots also has nine, but they are not paired by index.
        /// </summary>
        private readonly List<TreeBuilderBase> subTreeBuilder;

        private readonly RootContainerViewModel comparisonMapsRoot;
        private readonly RootContainerViewModel coordinateSystemsRoot;
        private readonly RootContainerViewModel cutFillMapsRoot;
        private readonly RootContainerViewModel lineAndAreaRoot;
        private readonly RootContainerViewModel pointRoot;
        private readonly RootContainerViewModel scanRoot;
        private readonly RootContainerViewModel stakedPointRoot;
        private readonly RootContainerViewModel surfacesRoot;
        private readonly RootContainerViewModel timeSeriesPointRoot;
        private readonly CategoryNodeViewModel areasNode;
        private readonly CategoryNodeViewModel linesNode;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="FeatureTreeBuilder"/> class.
        /// </summary>
        public FeatureTreeBuilder()
        {
            // Builders and roots are added in the same order in which their categories are created
            // below, so reordering a block changes both the tree order and the order in which
            // tasks are handed to RunTasks.
            subTreeBuilder = new List<TreeBuilderBase>();
            roots         = new List<RootContainerViewModel>();

            // Create points root
            var pointsContainer = new CategoryContainerNodeViewModel(
                "{61273A21-D448-435A-B2E3-A067EC955E89}",
                Resources.Inspector_Header_Points,
                new[]
                {
                    // Data templates
                    "{5DB64127-B7B4-439A-8DEE-422633A4C020}",
                });

            pointRoot = new RootContainerViewModel(pointsContainer);

            subTreeBuilder.Add(new PointTreeBuilder(pointsContainer));

            // Reads the property, which returns the field assigned just above, so the field must
            // be set before this line.
            roots.Add(PointRoot);

            // Create staked points root
            var stakedPointsContainer = new CategoryContainerNodeViewModel(
                "{DC3BD7D5-08A4-4394-B585-75DDB2EC62FA}",
                Resources.Inspector_Header_StakedPoints,
                new[]
                {
                    // Data templates
                    "{BC094595-8F40-429D-9425-6F2339D43530}",
                });

            stakedPointRoot = new RootContainerViewModel(stakedPointsContainer);

            subTreeBuilder.Add(new StakedPointTreeBuilder(stakedPointsContainer));

            roots.Add(StakedPointRoot);

            // Create time series root
            var timeSeriesNode = new TimeSeriesNodeViewModel<BaseViewModel>(
                "{8E2A7934-59A2-4EB0-BFC2-303A5608DB2F}",
                new BaseViewModel(Resources.TimeSeries),
                new[]
                {
                    // Data templates
                    "{5165743F-782D-45A4-8AB7-A1536686DAFE}",
                });

            timeSeriesPointRoot = new RootContainerViewModel(timeSeriesNode);

            subTreeBuilder.Add(new TimeSeriesPointTreeBuilder(timeSeriesNode));

            roots.Add(TimeSeriesPointRoot);

            // Create area & line cloud root
            var linesAndAreasContainer = new CategoryContainerNodeViewModel(
                "{EE6B50FC-8538-401E-A96A-97F8A3F62790}",
                Resources.LinesAndAreas,
                new[]
                {
                    // Data templates
                    "{5206AFDB-2E14-4B16-950A-179D71DAAB69}",
                });

            lineAndAreaRoot = new RootContainerViewModel(linesAndAreasContainer);

            linesNode = new CategoryNodeViewModel(
                "{62751D6B-1F6E-4193-AC1F-219AB3C4D85B}",
                Resources.Lines,
                new[]
                {
                    // Data templates
                    "{023F81B1-7D29-45F7-868C-91FB3159C37C}",
                });

            areasNode = new CategoryNodeViewModel(
                "{0B0DD9E9-0AD4-412A-8865-29154E2F6FA8}",
                Resources.Areas,
                new[]
                {
                    // Data templates
                    "{65E0BC31-3C5D-47A5-918E-0D9BC7E8EC44}",
                });

            // Lines are added before areas, which fixes their order under the container.
            linesAndAreasContainer.Children.Add(LinesNode);

            linesAndAreasContainer.Children.Add(AreasNode);

            // Called only after both category nodes are added. The container's category set is
            // meant to be complete at this point, so any new category must be added above this
            // call.
            linesAndAreasContainer.FreezeCategories();

            // The line and area builders receive the inner category nodes, not the container. They
            // fill those nodes and leave the container's fixed children alone.
            subTreeBuilder.Add(new LineTreeBuilder(LinesNode));

            subTreeBuilder.Add(new AreaTreeBuilder(AreasNode));

            roots.Add(LineAndAreaRoot);

            // Create surfaces root
            var surfacesContainer = new CategoryContainerNodeViewModel(
                "{FA8F58EC-91AD-4C76-AFDD-38CC6968FB54}",
                Resources.Surfaces,
                new[]
                {
                    // Data templates
                    "{4C5F8F26-6219-4960-8D2F-616A9BA8F6B1}",
                });

            surfacesRoot = new RootContainerViewModel(surfacesContainer);

            subTreeBuilder.Add(new SurfacesTreeBuilder(surfacesContainer));

            roots.Add(SurfacesRoot);

            // Create cut & fill maps root
            var cutFillMapsContainer = new CategoryContainerNodeViewModel(
                "{BAE339FD-4619-4094-A668-264C4B3586EA}",
                Resources.CutFillMaps,
                new[]
                {
                    // Data templates
                    "{79FB2AC2-CBA7-47E3-B326-BC3CF867300F}",
                });

            cutFillMapsRoot = new RootContainerViewModel(cutFillMapsContainer);

            subTreeBuilder.Add(new CutFillMapsTreeBuilder(cutFillMapsContainer));

            roots.Add(CutFillMapsRoot);

            // Create comparison map root
            var comparisonMapsContainer = new CategoryContainerNodeViewModel(
                "{1E240B0C-7C26-49D3-A389-B26FA9EB3A76}",
                Resources.ComparisonMaps,
                new[]
                {
                    // Data templates
                    "{70ADF0AA-BCC6-4439-9B59-9C79FD78EBC2}",
                });

            comparisonMapsRoot = new RootContainerViewModel(comparisonMapsContainer);

            subTreeBuilder.Add(new ComparisonMaps.ComparisonMapsTreeBuilder(comparisonMapsContainer));

            roots.Add(ComparisonMapsRoot);

            // Create scan (=point cloud) root
            var pointCloudsContainer = new CategoryContainerNodeViewModel(
                "{B2F26181-7FA1-40D4-9A0D-BE0305A9B75C}",
                Resources.PointClouds,
                new[]
                {
                    // Data templates
                    "{5206AFDB-2E14-4B16-950A-179D71DAAB69}",
                });

            scanRoot = new RootContainerViewModel(pointCloudsContainer);

            // This category node uses low-valued identifiers instead of generated GUIDs. Keep them
            // distinct from the other node and template identifiers in this tree.
            var pointCloudsNode = new CategoryNodeViewModel(
                "{00000000-0000-0000-0000-000000000001}",
                Resources.PointClouds,
                new[]
                {
                    // Data templates
                    "{00000000-0000-0000-0000-000000000002}",
                });

            var pointCloudGroupsNode = new CategoryNodeViewModel(
                "{CFD2A23E-4D21-4A7D-8E42-9C99036FB9FF}",
                Resources.PointCloudGroups,
                new[]
                {
                    // Data templates
                    "{0A800D76-4CC2-4CFD-AE71-C5A6F4E1FEC9}",
                });

            // Point clouds come before point cloud groups under the container.
            pointCloudsContainer.Children.Add(pointCloudsNode);

            pointCloudsContainer.Children.Add(pointCloudGroupsNode);

            // Freezes the two point cloud categories after both are added, matching the lines and
            // areas container.
            pointCloudsContainer.FreezeCategories();

            // One builder fills both point cloud nodes, so they are built together within a single
            // task.
            subTreeBuilder.Add(new Scanning.ScanningTreeBuilder(pointCloudsNode, pointCloudGroupsNode));

            roots.Add(ScanRoot);

            // Create coordinate systems root
            var coordinateSystemsContainer = new CategoryContainerNodeViewModel(
                CoordinateSystemRootId,
                Resources.ObjectInspector_CoordinateSystems,
                new[]
                {
                    // Data templates
                    "{26F76123-D2C0-463A-8281-BE0E87159EAA}",
                });

            // This container uses the public CoordinateSystemRootId constant instead of a literal,
            // so other code can find the coordinate systems root by that identifier.
            coordinateSystemsRoot = new RootContainerViewModel(coordinateSystemsContainer);

            subTreeBuilder.Add(new CoordinateSystemsTreeBuilder(coordinateSystemsContainer));

            roots.Add(CoordinateSystemsRoot);
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Gets the comparison maps root node.
        /// </summary>
        /// <value>The comparison map root node.</value>
        public RootContainerViewModel ComparisonMapsRoot
        {
            get
            {
                return comparisonMapsRoot;
            }
        }

        /// <summary>
        /// Gets the coordinate systems root node.
        /// </summary>
        /// <value>The coordinate systems root node.</value>
        public RootContainerViewModel CoordinateSystemsRoot
        {
            get
            {
                return coordinateSystemsRoot;
            }
        }

        /// <summary>
        /// Gets the cut & fill maps root node.
        /// </summary>
        /// <value>The cut & fill maps root node.</value>
        public RootContainerViewModel CutFillMapsRoot
        {
            get
            {
                return cutFillMapsRoot;
            }
        }

        /// <summary>
        /// Gets the line & area root node.
        /// </summary>
        /// <value>The line & area root node.</value>
        public RootContainerViewModel LineAndAreaRoot
        {
            get
            {
                return lineAndAreaRoot;
            }
        }

        /// <summary>
        /// Gets the point root node.
        /// </summary>
        /// <value>The point root node.</value>
        public RootContainerViewModel PointRoot
        {
            get
            {
                return pointRoot;
            }
        }

        /// <summary>
        /// Gets the scan point root node.
        /// </summary>
        /// <value>The scan root node.</value>
        public RootContainerViewModel ScanRoot
        {
            get
            {
                return scanRoot;
            }
        }

        /// <summary>
        /// Gets the staked point root node.
        /// </summary>
        /// <value>The staked point root node.</value>
        public RootContainerViewModel StakedPointRoot
        {
            get
            {
                return stakedPointRoot;
            }
        }

        /// <summary>
        /// Gets the surface root node.
        /// </summary>
        /// <value>The surface root node.</value>
        public RootContainerViewModel SurfacesRoot
        {
            get
            {
                return surfacesRoot;
            }
        }

        /// <summary>
        /// Gets the timeseries observation root node.
        /// </summary>
        /// <value>The time series observation root node.</value>
        public RootContainerViewModel TimeSeriesPointRoot
        {
            get
            {
                return timeSeriesPointRoot;
            }
        }

        /// <summary>
        /// Gets the Areas category node, which contains nodes for Measured and Designed Areas.
        /// </summary>
        internal CategoryNodeViewModel AreasNode
        {
            get
            {
                return areasNode;
            }
        }

        /// <summary>
        /// Gets the Lines category node, which contains nodes for Measured and Designed Lines.
        /// </summary>
        internal CategoryNodeViewModel LinesNode
        {
            get
            {
                return linesNode;
            }
        }

        /// <summary>
        /// Gets the enumeration of all root nodes.
        /// </summary>
        internal IEnumerable<RootContainerViewModel> Roots => roots;

        #endregion Properties

        #region Methods

        /// <inheritdoc />
        internal override Boolean HasChanges(ModelChangedEventArgs model)
        {
            // Any single category reporting a change is enough to rebuild, so the loop stops at
            // the first match. The base check runs only when no category builder reports a change.
            lock (subTreeBuilder)
            {
                foreach (var builder in subTreeBuilder)
                {
                    if (builder.HasChanges(model))
                    {
                        return true;
                    }
                }
            }

            // Reached when no category builder reported a change, including when the list is
            // empty.
            return base.HasChanges(model);
        }
        
        /// <inheritdoc />
        protected override void OnClear()
        {
            // Clear all builder
            lock (subTreeBuilder)
            {
                // Each category builder clears its own subtree. The root containers built in the
                // constructor stay in place and keep their children categories.
                foreach (var treeBuilderBase in subTreeBuilder)
                {
                    treeBuilderBase.Clear();
                }
            }
        }
        
        /// <inheritdoc/>
        protected override void OnCreateTrees(DomainItemViewModelContext vmContext, CancellationToken cancellationToken)
        {
            // Check if cancelled
            cancellationToken.ThrowIfCancellationRequested();

            // The builder list is locked for the whole run. HasChanges and OnClear take the same
            // lock, so a clear or change check waits until every subtree has been created or the
            // run has ended.
            lock (subTreeBuilder)
            {
                // Get tasks
                Action[] tasks = new Action[subTreeBuilder.Count];

                // For all builders
                for (var i = 0; i < subTreeBuilder.Count; i++)
                {
                    // Copies the loop variable so each lambda keeps its own index. In C# a
                    // for-loop variable is shared across iterations, so without the copy every
                    // task would run after the loop has finished and read i ==
                    // subTreeBuilder.Count, throwing ArgumentOutOfRangeException.
                    var localIndex = i;

                    // Each action only captures the builder index, the context and the token.
                    // Building is deferred until RunTasks, so nothing here touches the tree yet.
                    tasks[i] = () =>
                    {
                        // Create tree
                        subTreeBuilder[localIndex].CreateTrees(vmContext, cancellationToken);
                    };
                }

                // Start all create actions indepent of each other
                TreeBuilderTaskManager.RunTasks(cancellationToken, tasks);
            }
        }
        #endregion Methods
    }
}
