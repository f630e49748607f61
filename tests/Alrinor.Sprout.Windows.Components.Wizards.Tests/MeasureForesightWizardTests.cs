using System.Linq;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Geomatics.Contracts.Tps;
using Alrinor.Sprout.Windows.Components.Wizards.MeasureForesightWizard;
using Alrinor.Sprout.Windows.Components.Wizards.MeasureForesightWizard.ViewModels;
using Xunit;

namespace Alrinor.Sprout.Windows.Components.Wizards.Tests
{
    public sealed class MeasureForesightWizardTests
    {
        /// <summary>Readings to one point: face one below, face two above a half turn of vertical angle.</summary>
        static TPSMeasurement[] Readings(params double[] verticalAngles) => verticalAngles.Select(v => new TPSMeasurement { VerticalAngle = v }).ToArray();

        /// <summary>
        /// A foresight row of the settings page counts the point's face one and face two readings and complete sets, and
        /// is offered for double centring only with a complete set, for independent readings only with two face one
        /// readings.
        /// </summary>
        [Fact]
        public void ForesightRow_CountsFacesAndSets_AndIsOfferedByObservationKind()
        {
            var row = new WizardForesightInfoGridViewModel("F1", Readings(1.5, 1.6, 4.7), ObservationKind.DoubleCentre);
            Assert.Equal(2, row.TotalFaceOneMeasurements);
            Assert.Equal(1, row.TotalFaceTwoMeasurements);
            Assert.Equal(1, row.TotalCompleteSets);
            Assert.True(row.IsEnabled);

            var faceOneOnly = new WizardForesightInfoGridViewModel("F2", Readings(1.5), ObservationKind.DoubleCentre);
            Assert.False(faceOneOnly.IsEnabled);
            faceOneOnly.UpdateObservationKind(ObservationKind.Independent);
            Assert.False(faceOneOnly.IsEnabled);

            row.UpdateObservationKind(ObservationKind.Independent);
            Assert.True(row.IsEnabled);
        }

        /// <summary>
        /// The result page opened before the wizard has a foresight application shows no rows instead of failing.
        /// </summary>
        [Fact]
        public void ResultPage_WithoutApplication_ShowsNoRows()
        {
            using (var workspace = new Alrinor.Sprout.Windows.Components.Tests.Workspace())
            {
                var page = new WizardPageResultViewModel(new MeasureForesightWizardContext(workspace.Document));
                ((Caliburn.Micro.IActivate)page).Activate();

                Assert.Empty(page.TPSMeasureForesights);
            }
        }
    }
}
