/*
 * Measures between two picked points in radial mode and checks the listed result. It then picks
 * another second point and checks that the list grows.
 */
using Alrinor.Sprout.Dom.Cogo.Applications;
using Alrinor.Sprout.Geomatics.Math;
using Alrinor.Sprout.Windows.Components.Cogo.PointToPoint.ViewModels;
using Alrinor.Sprout.Windows.Components.Cogo.ViewModels;
using Caliburn.Micro;
using Xunit;

namespace Alrinor.Sprout.Windows.Components.Cogo.Tests
{
    public class PointToPointTests
    {
        [Fact]
        public void Measuring_two_points_lists_their_distance_and_azimuth()
        {
            var results = new BindableCollection<ICogoResultViewModel>();
            var method = new PointToPointMethodViewModel(Cogo.Document(), new CogoCalculation(), Cogo.Shapes(), results, CogoDistanceKind.Grid,
                PointToPointMethodViewModel.PointToPointModeKind.Radial, Cogo.Grid(100, 200, 10), Cogo.Grid(130, 240, 12));

            // 30 m north and 40 m east.
            var result = Assert.IsType<PointToPointResultViewModel>(Assert.Single(method.Results));
            // The distance is √(30² + 40²) = 50. The azimuth is atan2(40, 30), east difference
            // first and north difference second, so it is measured from north.
            Assert.Equal(50, result.Result.HorizontalDistance, 9);
            Assert.Equal(System.Math.Atan2(40, 30), result.Result.Azimuth, 9);
            // DeltaFirstOrdinate is expected to be the 40 m east difference, not the 30 m north
            // one.
            Assert.Equal(40, result.DeltaFirstOrdinate, 9);
            Assert.True(method.CanShowReport);

            // A second pick in radial mode keeps the station and lists the new measurement on top.
            method.SecondPoint = Cogo.Grid(100, 210, 10);
            Assert.Equal(2, method.Results.Count);
            Assert.Equal(10, ((PointToPointResultViewModel)method.Results[0]).Result.HorizontalDistance, 9);
        }
    }
}
