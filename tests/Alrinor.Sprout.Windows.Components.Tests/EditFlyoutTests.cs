using System.Linq;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Windows.Components.Flyouts.ViewModels;
using Caliburn.Micro;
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

        /// <summary>
        /// The cross section layers flyout rebuilds its rows from the template when cancelled, dropping a layer added
        /// before whose material was cleared; the rows left can then be accepted.
        /// </summary>
        [Fact]
        public void CrossSectionLayers_CanBeAcceptedAfterACancelDroppedAnUnnamedLayer()
        {
            using (var workspace = new Workspace())
            {
                var template = new CrossSectionTemplate();
                template.Components.Add(new CrossSectionComponentTemplate { Name = "Asphalt", Material = "Asphalt" });
                var flyout = new EditCrossSectionComponentTemplatesFlyoutViewModel(workspace.Document, template, () => new CrossSectionComponentTemplate(), "Layer");
                ((IActivate)flyout).Activate();

                flyout.Add();
                flyout.CrossSectionComponentTemplates.Last().Material = string.Empty;
                flyout.OnCancel(null);

                Assert.True(flyout.OnAccept(null));
                Assert.Equal(new[] { "Asphalt" }, template.Components.Select(c => (string)c.Material));
            }
        }
    }
}
