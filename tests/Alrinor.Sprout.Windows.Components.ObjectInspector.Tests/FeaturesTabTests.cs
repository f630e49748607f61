using System.Linq;
using System.Threading;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Windows.Components.ObjectInspector.Adjustment;
using Alrinor.Sprout.Windows.Components.ObjectInspector.Features;
using Alrinor.Sprout.Windows.Components.ObjectInspector.TPS;
using Alrinor.Sprout.Windows.Components.ObjectInspector.ViewModels;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Xunit;
using TempWorkspace = Alrinor.Sprout.Windows.Components.Tests.Workspace;

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Tests
{
    public class FeaturesTabTests
    {
        /// <summary>
        /// The features tab's point and line builders, on the root nodes the feature tree gives them (its other roots
        /// hold WPF layout values, which Mono lacks), list the open project's point under the points root and its
        /// line under the lines node, in the view-model context the tab's task manager builds with.
        /// </summary>
        [Fact]
        public void FeatureBuilders_ListEachEntityUnderItsRoot()
        {
            using (var workspace = new TempWorkspace())
            {
                var point = workspace.Point("P1", 100, 200, 10);
                var line = workspace.Put(new Line { FeatureId = "L1" });
                var points = new CategoryContainerNodeViewModel("{61273A21-D448-435A-B2E3-A067EC955E89}", "Points", new[] { "{5DB64127-B7B4-439A-8DEE-422633A4C020}" });
                var lines = new CategoryNodeViewModel("{62751D6B-1F6E-4193-AC1F-219AB3C4D85B}", "Lines", new[] { "{023F81B1-7D29-45F7-868C-91FB3159C37C}" });
                var context = DomainItemViewModelContextProvider.Instance.GetViewModelContext(workspace.Document);

                new PointTreeBuilder(points).CreateTrees(context, CancellationToken.None);
                new LineTreeBuilder(lines).CreateTrees(context, CancellationToken.None);

                Assert.Equal(point.AbstractPoint.Id(), Assert.Single(points.Children).Id);
                Assert.Equal(line.Id, Assert.Single(lines.Children).Id);
            }
        }

        /// <summary>
        /// A point measured twice is one group row holding both measurements; a staked point is not listed among the
        /// points (it has its own root).
        /// </summary>
        [Fact]
        public void PointTree_GroupsMeasurementsOfOnePointAndLeavesOutStakedPoints()
        {
            using (var workspace = new TempWorkspace())
            {
                var point = workspace.Point("P1", 100, 200, 10);
                workspace.Put(new TechnicalPoint { AbstractPoint = point.AbstractPoint, PointRole = PointRole.Calculated, Position = new Position(CoordinateReferenceSystem.LocalGrid, 100.01, 200, 10) });
                var staked = workspace.Put(new AbstractPoint("S1"));
                workspace.Put(new TechnicalPoint { AbstractPoint = staked, PointRole = PointRole.Measured, PointFlags = TechnicalPointFlags.Staked, Position = new Position(CoordinateReferenceSystem.LocalGrid, 0, 0, 0) });
                var points = new CategoryContainerNodeViewModel("{61273A21-D448-435A-B2E3-A067EC955E89}", "Points", new[] { "{5DB64127-B7B4-439A-8DEE-422633A4C020}" });

                new PointTreeBuilder(points).CreateTrees(DomainItemViewModelContextProvider.Instance.GetViewModelContext(workspace.Document), CancellationToken.None);

                var group = Assert.Single(points.Children);
                Assert.Equal(point.AbstractPoint.Id(), group.Id);
                Assert.Equal(2, group.Children.Count());
            }
        }

        /// <summary>
        /// A TPS observation that no adjustment has reached yet still has the filter name the results grid filters on.
        /// </summary>
        [Fact]
        public void AdjustedTpsObservation_WithoutAdjustedResult_HasFilterName()
        {
            Assert.Equal(string.Empty, new AdjustedTpsObservationsViewModel(new TPSMeasurement(), DimensionKind.XYZ).FilterName);
        }

        /// <summary>
        /// A target read in two full sets of angles lists its observation of each set under it.
        /// </summary>
        [Fact]
        public void TPSTree_ListsATargetsObservationOfEachSet()
        {
            using (var workspace = new TempWorkspace())
            {
                var point = workspace.Point("P1", 100, 200, 10);
                var setup = new TPSInstrumentSetup { TechnicalPoint = workspace.Point("S1", 0, 0, 0) };
                var target = new TPSSetsOfAnglesTarget { IsActive = true, Reduced = new TPSReducedMeasurement() };
                var application = new TPSSetsOfAnglesApplication { Parameter = new TPSSetsOfAnglesParameter() };
                application.Targets.Add(target);
                setup.SetsOfAnglesApplication = application;
                for (int i = 0; i < 2; i++)
                {
                    var observation = new TPSSetsOfAnglesObservation { IsActive = true, FaceOne = new TPSMeasurement { Source = setup, Target = new TPSTarget { TechnicalPoint = point } } };
                    var set = new TPSSetsOfAngles();
                    set.Observations.Add(observation);
                    target.Observations.Add(observation);
                    application.Sets.Add(set);
                }

                workspace.Put(setup);
                var builder = new TPSTreeBuilder();
                builder.CreateTrees(DomainItemViewModelContextProvider.Instance.GetViewModelContext(workspace.Document), CancellationToken.None);

                var targetNode = Assert.Single(Assert.Single(builder.TPSSetsOfAnglesApplicationRoot.Root.Children).Children);
                Assert.Equal(2, targetNode.Children.Count());
            }
        }
    }
}
