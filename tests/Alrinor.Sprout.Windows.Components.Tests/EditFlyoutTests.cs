using System.Linq;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Windows.Components.Flyouts.ViewModels;
using Xunit;

namespace Alrinor.Sprout.Windows.Components.Tests
{
    public sealed class EditFlyoutTests
    {
        /// <summary>
        /// The special code expression flyout opens with no expression; the first placeholder picked goes in at the caret,
        /// which then stands after it.
        /// </summary>
        [Fact]
        public void SpecialCodeExpression_TheFirstPickFillsTheEmptyExpression()
        {
            var builder = new LineworksCodeNameBuilder();
            var pick = builder.Expressions.First();
            var flyout = new EditSpecialCodeExpressionFlyoutViewModel(builder);

            flyout.AppendExpressionCommand.Execute(pick);

            Assert.Equal(pick.DisplayPattern, flyout.Expression);
            Assert.Equal(pick.DisplayPattern.Length, flyout.CaretIndex);
        }

        /// <summary>
        /// The projection and height tab of the geometric ppm flyout, applied to a measurement that has no correction,
        /// leaves it without one.
        /// </summary>
        [Fact]
        public void GeometricPPM_ApplyingToAMeasurementWithoutCorrectionLeavesItWithout()
        {
            var measurement = new TPSMeasurement();
            var tab = new ProjectionAndHeightViewModel(measurement) { UserDefinedPPM = 12 };

            tab.Apply();

            Assert.Null(measurement.Correction);
        }
    }
}
