/*
 * Checks that the horizontal alignment window builds its geometry tree and its station-equation
 * tree for an alignment stored in a temporary workspace. The test builds a polyline of two lines
 * and wraps it in one horizontal segment. It stores the alignment with one station equation and
 * opens the window view model through an infrastructure context on that alignment. It then calls
 * Reset to fill the trees and counts their children.
 */
using System;
using System.Collections.Generic;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Alrinor.Sprout.Windows.Components.Infrastructure.Tools;
using Alrinor.Sprout.Windows.Components.Infrastructure.Tools.ViewModels;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Windows.Components.Tests;
using Xunit;

namespace Alrinor.Sprout.Windows.Components.Infrastructure.Tests
{
    using Workspace = Alrinor.Sprout.Windows.Components.Tests.Workspace;

    public sealed class AlignmentWindowTests : IDisposable
    {
        /// <summary>
        /// Each test gets a fresh workspace: xUnit creates the class once per test and calls
        /// Dispose after it, so no document carries over from one test to the next.
        /// </summary>
        readonly Workspace workspace = new Workspace();

        public void Dispose() => this.workspace.Dispose();

        /// <summary>
        /// The horizontal alignment window opened on a project alignment splits its polyline segment into one row per line,
        /// after a start-point row, and lists the alignment's station equation.
        /// </summary>
        [WpfFact]
        public void HorizontalAlignmentWindow_ListsARowPerLineOfTheAlignmentAndItsStationEquations()
        {
            // Two lines that meet at (100, 0): the first runs 100 along X and the second 50 along
            // Y. These two lines and the start-point row make the three rows asserted below.
            var polyline = new Polyline(new ICurve[]
            {
                new LineSegment(new Vector3D(0, 0, 0), new Vector3D(100, 0, 0), DimensionKind.XY),
                new LineSegment(new Vector3D(100, 0, 0), new Vector3D(100, 50, 0), DimensionKind.XY),
            }, DimensionKind.XY);
            var horizontal = new HorizontalAlignment { Name = "H", DateTime = DateTime.Now };
            horizontal.Segments.Add(new HorizontalAlignmentSegment { Geometry = new HorizontalCurveSegment { Shape = polyline } });
            var alignment = this.workspace.Put(new Alignment
            {
                FeatureId = "A1",
                DateTime = DateTime.Now,
                DataSource = DataSource.UserEntered,
                Horizontal = horizontal,
                StationEquations = new List<IStationEquation> { new StationEquation { Distance = 120, DistanceAhead = 200 } },
            });

            // The context takes the workspace document twice: once directly, and once inside the
            // parameters that supply the alignment the window opens on.
            var context = new InfrastructureManagerContext(this.workspace.Document, new InfrastructureParameters(this.workspace.Document, new ObjectProvider<IAlignment>(alignment)));
            var window = new HorizontalAlignmentWindowViewModel(context);
            // Reset fills the node trees, so the counts are read only after it.
            window.Reset();

            // 3 = one start-point row + one row for each of the polyline's two lines.
            Assert.Equal(3, window.GeometryBySegmentsNodeViewModel.Children.Count);
            Assert.Equal(1, window.StationEquationsNodeViewModel.Children.Count);
        }
    }
}
