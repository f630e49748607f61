/*
 * Checks that a bearing-and-distance traverse stores a bearing parameter and places its point by
 * an azimuth given in radians.
 */
using Alrinor.Sprout.Dom.Cogo.Applications;
using Alrinor.Sprout.Windows.Components.Cogo.ComputePoints.Traverse.ViewModels;
using Xunit;

namespace Alrinor.Sprout.Windows.Components.Cogo.Tests
{
    public class TraverseTests
    {
        [Fact]
        public void A_traverse_leg_runs_its_distance_along_its_bearing()
        {
            var calculation = new Calculation();
            var method = new TraversePointDirectionViewModel(Cogo.Document(), calculation, Cogo.Shapes());
            method.FirstPoint = Cogo.Grid(0, 0);
            method.Offset = 0;
            method.Azimuth = System.Math.PI / 2;
            // With no offset, the point lands 5·cos(π/2) = 0 along the first ordinate and
            // 5·sin(π/2) = 5 along the second.
            method.HorizontalDistance = 5;

            var parameter = Assert.IsAssignableFrom<ICogoTraverseParameter>(calculation.Parameter);
            Assert.Equal(CogoTraverseMethod.Bearing, parameter.Method);

            // A bearing of a right angle points east.
            Assert.Equal(0, calculation.Point().X, 9);
            Assert.Equal(5, calculation.Point().Y, 9);
        }
    }
}
