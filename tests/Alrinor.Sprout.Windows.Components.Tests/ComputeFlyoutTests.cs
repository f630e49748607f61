using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Windows.Components.Flyouts;
using Alrinor.Sprout.Windows.Components.Flyouts.ViewModels;
using Xunit;

namespace Alrinor.Sprout.Windows.Components.Tests
{
    public sealed class ComputeFlyoutTests : System.IDisposable
    {
        readonly Workspace workspace = new Workspace();

        public void Dispose() => this.workspace.Dispose();

        /// <summary>The flyout's drop-down item of the given project point.</summary>
        static FlyoutTreeItem Item(IEnumerable<FlyoutTreeItem> points, TechnicalPoint point) => points.Single(p => p.Entity.Id == point.Id);

        /// <summary>
        /// The shift flyout lists the project's points and shows the easting, northing and height shift from one
        /// chosen point to the other.
        /// </summary>
        [Fact]
        public void Shift_IsTheGridDifferenceBetweenTheChosenPoints()
        {
            var from = this.workspace.Point("P1", 100, 200, 10);
            var to = this.workspace.Point("P2", 130, 240, 12.5);

            var flyout = Workspace.Open(new ComputeShiftFlyoutViewModel(this.workspace.Document));
            Assert.Equal(2, flyout.Points.Count);

            flyout.SelectedFromPoint = Item(flyout.Points, from);
            flyout.SelectedToPoint = Item(flyout.Points, to);

            Assert.Equal(40, flyout.DeltaEasting, 9);
            Assert.Equal(30, flyout.DeltaNorthing, 9);
            Assert.Equal(2.5, flyout.DeltaHeight, 9);
        }

        /// <summary>
        /// The rotation flyout turns the azimuth of the current pair of points onto that of the target pair: east onto
        /// north-east is an eighth of a turn back (radians, clockwise positive).
        /// </summary>
        [Fact]
        public void Rotation_IsTheTurnFromTheCurrentAzimuthToTheTargetAzimuth()
        {
            var a = this.workspace.Point("A", 0, 0, 0);
            var east = this.workspace.Point("B", 0, 100, 0);
            var northEast = this.workspace.Point("C", 100, 100, 0);

            var flyout = Workspace.Open(new ComputeRotationFlyoutViewModel(this.workspace.Document));
            flyout.SelectedFromPointCurrent = Item(flyout.Points, a);
            flyout.SelectedToPointCurrent = Item(flyout.Points, east);
            flyout.SelectedFromPointTarget = Item(flyout.Points, a);
            flyout.SelectedToPointTarget = Item(flyout.Points, northEast);

            Assert.Equal(System.Math.PI / 2, flyout.CurrentAzimuth, 9);
            Assert.Equal(System.Math.PI / 4, flyout.TargetAzimuth, 9);
            Assert.Equal(-System.Math.PI / 4, flyout.Rotation, 9);
        }

        /// <summary>
        /// The scale flyout opens on its by-points method, whose scale is the target pair's grid distance over the current
        /// pair's; its by-distances method divides the typed distances, and a zero distance gives no scale (1).
        /// </summary>
        [Fact]
        public void Scale_IsTheTargetDistanceOverTheCurrentDistance_ByPointsOrByTypedDistances()
        {
            var a = this.workspace.Point("A", 0, 0, 0);
            var b = this.workspace.Point("B", 0, 100, 0);
            var c = this.workspace.Point("C", 90, 120, 0);

            var flyout = Workspace.Open(new ComputeScaleFlyoutViewModel(this.workspace.Document));
            var byPoints = Assert.IsType<ComputeScaleByPointsFlyoutViewModel>(flyout.ActiveItem);
            byPoints.SelectedFromPointCurrent = Item(byPoints.Points, a);
            byPoints.SelectedToPointCurrent = Item(byPoints.Points, b);
            byPoints.SelectedFromPointTarget = Item(byPoints.Points, a);
            byPoints.SelectedToPointTarget = Item(byPoints.Points, c);
            Assert.Equal(1.5, flyout.Scale, 9);

            flyout.ActiveItem = flyout.Items.Single(m => m.GetType() == typeof(ComputeScaleByDistancesFlyoutViewModel));
            var byDistances = (ComputeScaleByDistancesFlyoutViewModel)flyout.ActiveItem;
            byDistances.CurrentDistance = 200;
            byDistances.TargetDistance = 150;
            Assert.Equal(0.75, flyout.Scale, 9);

            byDistances.CurrentDistance = 0;
            Assert.Equal(1, flyout.Scale, 9);
        }
    }
}
