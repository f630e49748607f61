/*
 * Sets up a distance-to-distance intersection and checks both the parameter stored in the
 * calculation and the point it computes.
 */
using Alrinor.Sprout.Dom.Cogo.Applications;
using Alrinor.Sprout.Windows.Components.Cogo.ComputePoints.Intersection.ViewModels;
using Xunit;

namespace Alrinor.Sprout.Windows.Components.Cogo.Tests
{
    public class IntersectionTests
    {
        [Fact]
        public void Two_distances_from_two_points_give_their_crossing()
        {
            var calculation = new Calculation();
            var method = new IntersectionDistanceToDistanceMethodViewModel(Cogo.Document(), calculation, Cogo.Shapes());
            method.FirstPoint = Cogo.Grid(0, 0);
            method.SecondPoint = Cogo.Grid(0, 8);
            method.FirstHorizontalDistance = 5;
            // Circles of radius 5 around (0, 0) and (0, 8) meet where the second ordinate is 4,
            // halfway between the centres, and the first ordinate is ±3, since 3² + 4² = 5².
            method.SecondHorizontalDistance = 5;

            var parameter = Assert.IsAssignableFrom<ICogoIntersectionParameter>(calculation.Parameter);
            Assert.Equal(CogoIntersectionMethod.DistanceAndDistance, parameter.Method);
            Assert.Equal(5, parameter.Distance2);

            // Of the two crossings, a new computation takes the one right of the line from the first point to the second.
            Assert.Equal(-3, calculation.Point().X, 9);
            Assert.Equal(4, calculation.Point().Y, 9);
        }
    }
}
