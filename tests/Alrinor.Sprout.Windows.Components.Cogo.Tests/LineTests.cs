/*
 * Checks the point a line-offset computation gives for a set distance along the line and a
 * sideways offset.
 */
using Alrinor.Sprout.Windows.Components.Cogo.ComputePoints.LineCalculation.ViewModels;
using Xunit;

namespace Alrinor.Sprout.Windows.Components.Cogo.Tests
{
    public class LineTests
    {
        [Fact]
        public void An_offset_point_of_a_line_lies_along_and_beside_it()
        {
            var calculation = new Calculation();
            var method = new LineOffsetPointViewModel(Cogo.Document(), calculation, Cogo.Shapes());
            method.FirstPoint = Cogo.Grid(0, 0);
            method.SecondPoint = Cogo.Grid(0, 10);
            // Going 4 along the line puts the foot of the offset at (0, 4). The offset of 3 then
            // moves the first ordinate to −3.
            method.DistanceAlongLine = 4;
            method.Offset = 3;

            // The line runs east; 3 to the right of it is south.
            Assert.Equal(-3, calculation.Point().X, 9);
            Assert.Equal(4, calculation.Point().Y, 9);
        }
    }
}
