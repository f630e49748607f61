/*
 * Tests three parts of the road cross-section code: the cross-section window, the position lookup
 * for component templates, and the mediator that prepares cross sections for a commit. Road builds
 * a road with a centerline alignment and an edge alignment, both straight lines of 100 units. It
 * adds three cross sections, two along the centerline and one along the edge, and stores the road
 * in the workspace for this test. The window test opens the window on that road through an
 * infrastructure context and calls Reset before it counts nodes. The other two tests call the
 * static producer and the mediator directly.
 */
using System;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Infrastructure.Road;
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

    public sealed class CrossSectionWindowTests : IDisposable
    {
        readonly Workspace workspace = new Workspace();

        public void Dispose() => this.workspace.Dispose();

        /// <summary>
        /// Builds an alignment that is not stored. Its horizontal part is one straight line from
        /// the origin to (100, 0), and id gives both its name and its feature id.
        /// </summary>
        static Alignment Line(string id)
        {
            var horizontal = new HorizontalAlignment { Name = id, DateTime = DateTime.Now };
            horizontal.Segments.Add(new HorizontalAlignmentSegment { Geometry = new HorizontalCurveSegment { Shape = new LineSegment(new Vector3D(0, 0, 0), new Vector3D(100, 0, 0), DimensionKind.XY) } });
            return new Alignment { FeatureId = id, DateTime = DateTime.Now, DataSource = DataSource.UserEntered, Horizontal = horizontal };
        }

        /// <summary>
        /// Only CS 20 and CS 60 lie along the centerline; CS E, at 30, lies along the edge
        /// alignment. A filter on the centerline therefore keeps two of the three sections.
        /// </summary>
        internal Road Road()
        {
            var centerline = Line("CL");
            var edge = Line("Edge");
            // The centerline is also added to Alignments below, so the road lists both alignments
            // and the centerline is one of them.
            var road = new Road { Name = "R1", DateTime = DateTime.Now, DataSource = DataSource.UserEntered, Centerline = centerline };
            road.Alignments.Add(centerline);
            road.Alignments.Add(edge);
            road.CrossSections.Add(new CrossSection { Name = "CS 20", DistanceAlong = 20, LocatedAlong = centerline });
            road.CrossSections.Add(new CrossSection { Name = "CS E", DistanceAlong = 30, LocatedAlong = edge });
            road.CrossSections.Add(new CrossSection { Name = "CS 60", DistanceAlong = 60, LocatedAlong = centerline });
            return this.workspace.Put(road);
        }

        /// <summary>
        /// The cross-section window opened on a project road lists the road's cross sections that lie along its centerline,
        /// and leaves out those along its other alignments.
        /// </summary>
        [WpfFact]
        public void CrossSectionWindow_ListsTheCrossSectionsAlongTheRoadsCenterline()
        {
            var road = this.Road();

            var context = new InfrastructureManagerContext(this.workspace.Document, new InfrastructureParameters(this.workspace.Document, new ObjectProvider<IRoad>(road)));
            var window = new CrossSectionWindowViewModel(context);
            window.Reset();

            // 2 = CS 20 and CS 60; CS E is left out because it lies along the edge.
            Assert.Equal(2, window.NodeViewModel.Children.Count);
        }

        /// <summary>
        /// A component template without a material gets no position, and the others still get theirs.
        /// </summary>
        [Fact]
        public void IdentifyPosition_SkipsATemplateWithoutMaterial()
        {
            var asphalt = new CrossSectionComponentTemplate { Name = "A", Material = "Asphalt" };
            var none = new CrossSectionComponentTemplate { Name = "N" };

            // The template without a material comes first, so skipping it must not stop the lookup
            // for the template after it.
            var positions = CrossSectionProducer.IdentifyPosition(new ICrossSectionComponentTemplate[] { none, asphalt });

            Assert.False(positions.ContainsKey(none));
            Assert.True(positions.ContainsKey(asphalt));
        }

        /// <summary>
        /// Preparing the cross sections for the commit adds no road element for a component that has none.
        /// </summary>
        [Fact]
        public void Prepare_AddsNoRoadElementForAComponentWithoutOne()
        {
            var road = this.Road();
            // An empty component goes into the first section, CS 20, which lies along the
            // centerline that the mediator is initialized with.
            road.CrossSections[0].Components.Add(new CrossSectionComponent());
            // Built with null. Initialize then gives the mediator the road and its centerline
            // before Prepare runs.
            var mediator = new CrossSectionMediator(null);
            mediator.Initialize(road, road.Centerline);

            mediator.Prepare();

            // Road() adds no road elements, so any element that Prepare added would make this
            // assertion fail.
            Assert.Empty(road.RoadElements);
        }
    }
}
